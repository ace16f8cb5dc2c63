#!/usr/bin/env python3
"""Stand-in for the support server and the support portal, which cannot be had here.

Serves on 127.0.0.1 only: python3 stubs/support_server.py PORT [DATAFILE]
Keeps its accounts (clients, users, technicians, products, redeem codes, languages, support
types, help requests, notifications) in a JSON data file (default: support_data.json beside
this file), read at start and written on change; a missing file starts from SEED.

Routes:
  POST /api/platform  the licence request of sdk_desktop_csharp (form fields). The stand-in
                      stores the request and always refuses it (403): it never grants a licence.
  POST /link/<op>     the client's and the service's Link operations: a JSON object in, a JSON
                      object out, each answer computed from the data (see LINK).
  GET  /account       the page that Link opens for a sign-in token, or the entry panel's link to a client.
  GET  /updates/<file> the update provider: lastversion.txt and askwhizz_<version>.exe from the folder
                      "updates" beside the data file.
"""
import datetime, hashlib, html, json, os, sys, threading, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

LOCK = threading.Lock()


class Store:
    def __init__(self, path):
        self.path = path
        self.data = json.loads(json.dumps(SEED))
        if os.path.exists(path):
            self.data.update(json.load(open(path)))

    def append(self, table, row):
        with LOCK:
            self.data.setdefault(table, []).append(row)
            self.save()

    def save(self):
        with open(self.path, "w") as f:
            json.dump(self.data, f, indent=1)


def md5(text):
    return hashlib.md5(text.encode()).hexdigest()


SEED = {
    "products": {"104": {"name": "Home", "type": "freemium", "tickets": 1, "price": 0, "currency": "EUR",
                         "description": "1 help request*E-mail support"},
                 "200": {"name": "Business", "type": "premium", "tickets": 10, "price": 29.99, "currency": "EUR",
                         "description": "10 help requests*Remote support*Phone calls"}},
    "redeem_codes": {"BUSINESS-2026": "200"},
    "languages": {"en": "English", "pt": "Português", "es": "Español"},
    "support_types": {"1": "Remote support", "2": "Phone call", "3": "On-site visit"},
    "agents": [{"id": 1, "username": "technician", "password": md5("technician")}],
    "clients": [], "users": [], "help_requests": [], "notifications": [], "tokens": {},
}


def client_of(data, client_id):
    return next((c for c in data["clients"] if str(c["id"]) == str(client_id)), None)


def user_view(data, user, with_password=False):
    client = client_of(data, user["clientId"])
    product = data["products"][client["productId"]]
    view = {"UserID": str(user["id"]), "Name": user["name"], "Username": user["username"],
            "ClientID": str(client["id"]), "ClientName": client["name"], "ProductID": client["productId"],
            "ProductName": product["name"], "ProductType": product["type"],
            "Culture": user.get("culture", ""), "Language": user.get("language", "")}
    if with_password:
        view["Password"] = user["password"]
    return view


def new_user(data, client_id, email, password, name):
    user = {"id": len(data["users"]) + 1, "clientId": client_id, "username": email,
            "password": password, "name": name, "culture": "", "language": ""}
    data["users"].append(user)
    return user


def users_of(data, q):
    """The user rows (one per client) whose user name and password hash are q's."""
    return [u for u in data["users"] if u["username"] == q.get("username") and u["password"] == q.get("password")]


def signin(data, q):
    users = users_of(data, q)
    user = next((u for u in users if u["clientId"] == q.get("clientId")), users[0] if users else None)
    return {"user": user_view(data, user) if user else None}


def create_account(data, q):
    name, email, password, code = (q.get(k) or "" for k in ("name", "email", "password", "redeemCode"))
    if not (name and email and password):
        return {"clientId": -3}
    if any(u["username"].lower() == email.lower() for u in data["users"]):
        return {"clientId": -1}
    if code and code not in data["redeem_codes"]:
        return {"clientId": -2}
    client = {"id": len(data["clients"]) + 1, "name": name,
              "productId": data["redeem_codes"][code] if code else "104", "partnerInfo": ""}
    data["clients"].append(client)
    new_user(data, client["id"], email, password, name)
    return {"clientId": client["id"]}


def change_password(data, q):
    if not q.get("oldPassword"):
        return {"result": -1}
    if not q.get("newPassword"):
        return {"result": -2}
    users = [u for u in data["users"] if u["username"] == q.get("username")]
    if not users or users[0]["password"] != q["oldPassword"]:
        return {"result": 0}
    for u in users:
        u["password"] = q["newPassword"]
    return {"result": 1}


def contract_status(data, q):
    client = client_of(data, q.get("clientId"))
    if not client:
        return {"status": 0, "text": "", "tickets": 0}
    used = sum(1 for r in data["help_requests"] if str(r["clientId"]) == str(client["id"]))
    tickets = max(data["products"][client["productId"]]["tickets"] - used, 0)
    return {"status": 1 if tickets else 2, "text": "Active" if tickets else "No tickets left", "tickets": tickets}


def related_products(data, q):
    users = users_of(data, q)
    clients = [client_of(data, u["clientId"]) for u in users]
    return {"products": [{"ClientId": c["id"], "Name": "%s (%s)" % (data["products"][c["productId"]]["name"], c["name"])} for c in clients]}


def update_user(data, q):
    user = next((u for u in data["users"] if str(u["id"]) == str(q.get("userId"))), None)
    if user:
        user.update({"name": q.get("name") or user["name"], "culture": q.get("culture") or "", "language": q.get("language") or ""})
        if q.get("base64Picture"):
            user["picture"] = {"data": q["base64Picture"], "mimeType": q.get("pictureMimeType")}
    return {"updated": user is not None}


def help_request(data, q):
    user = next((u for u in data["users"] if str(u["id"]) == str(q.get("userId")) and str(u["clientId"]) == str(q.get("clientId"))), None)
    if not user:
        return {"success": False, "errorCode": -1}
    try:
        day = datetime.date(q["year"], q["month"], q["day"])
    except (KeyError, TypeError, ValueError):
        return {"success": False, "errorCode": -2}
    if day < datetime.date.today():
        return {"success": False, "errorCode": -2}
    if not (0 <= q.get("hour", -1) <= 23 and 0 <= q.get("minute", -1) <= 59):
        return {"success": False, "errorCode": -3}
    if q.get("type") not in data["support_types"].values() or not q.get("description"):
        return {"success": False, "errorCode": 0}
    data["help_requests"].append({k: q.get(k) for k in ("clientId", "userId", "type", "year", "month", "day", "hour", "minute", "timeZoneId", "description")})
    return {"success": True, "errorCode": 1}


def subscriptions(data, q):
    """The plans offered to a client: the products other than its own."""
    client = client_of(data, q.get("clientId"))
    return {"plans": [{"Name": p["name"], "Currency": p["currency"], "UnitPrice": p["price"], "Description": p["description"]}
                      for pid, p in data["products"].items() if client and pid != client["productId"]]}


def entry_panel(data, q, url):
    """A bot message with one hero card: the client, its product and its tickets left, and a link to its page."""
    client = client_of(data, q.get("clientId"))
    if not client:
        return {"activity": None}
    product = data["products"][client["productId"]]
    card = {"Title": client["name"], "Subtitle": "%s (%s)" % (product["name"], product["type"]),
            "Text": "Help requests left: %d" % contract_status(data, q)["tickets"], "Images": [],
            "Buttons": [{"Type": "openUrl", "Title": "Your account", "Value": url + "account?client=%s" % client["id"]}]}
    return {"activity": {"Attachments": [{"ContentType": "application/vnd.microsoft.card.hero", "Content": card}]}}


def agent_of(data, username, password):
    return next((a for a in data["agents"] if a["username"] == username and a["password"] == password), None)


def signin_by_agent(data, q):
    if not agent_of(data, q.get("agentUsername"), q.get("agentPassword")):
        return {"user": None, "message": "Wrong technician credentials."}
    client = client_of(data, q.get("clientId"))
    if not client:
        return {"user": None, "message": "Unknown client ID."}
    email = q.get("email") or ""
    user = next((u for u in data["users"] if u["username"] == email and u["clientId"] == client["id"]), None)
    user = user or new_user(data, client["id"], email, md5(uuid.uuid4().hex), email.split("@")[0])
    return {"user": user_view(data, user, True), "message": ""}


def page_token(data, q, url):
    users = users_of(data, q)
    if not users:
        return {"url": None}
    token = uuid.uuid4().hex
    data["tokens"][token] = users[0]["clientId"]
    return {"url": url + "account?token=" + token}


def agent_signin(data, q):
    agent = agent_of(data, q.get("username"), q.get("password"))
    return {"agentId": agent["id"] if agent else 0, "authenticated": agent is not None}


def client_info(data, q):
    client = client_of(data, q.get("clientId"))
    if not client:
        return {"client": None}
    product = data["products"][client["productId"]]
    return {"client": {"ClientID": str(client["id"]), "ClientName": client["name"], "ProductID": client["productId"],
                       "ProductName": product["name"], "ProductType": product["type"]}}


def notification(data, q):
    data["notifications"].append({"deviceId": q.get("deviceId"), "notification": q.get("notification")})
    return {"stored": True}


LINK = {
    "connect": lambda d, q, url: {"connected": True},
    "signin": lambda d, q, url: signin(d, q),
    "createaccount": lambda d, q, url: create_account(d, q),
    "changepassword": lambda d, q, url: change_password(d, q),
    "updateuser": lambda d, q, url: update_user(d, q),
    "relatedproducts": lambda d, q, url: related_products(d, q),
    "contractstatus": lambda d, q, url: contract_status(d, q),
    "partnerinfo": lambda d, q, url: {"html": (client_of(d, q.get("clientId")) or {}).get("partnerInfo", "")},
    "isfreemium": lambda d, q, url: {"freemium": (client_info(d, q)["client"] or {}).get("ProductType") == "freemium"},
    "languages": lambda d, q, url: {"languages": d["languages"]},
    "subscriptions": lambda d, q, url: subscriptions(d, q),
    "entrypanel": entry_panel,
    "autologintoken": page_token,
    "supporttypes": lambda d, q, url: {"types": d["support_types"]},
    "helprequest": lambda d, q, url: help_request(d, q),
    "agentsignin": lambda d, q, url: agent_signin(d, q),
    "clientinfo": lambda d, q, url: client_info(d, q),
    "signinbyagent": lambda d, q, url: signin_by_agent(d, q),
    "notification": lambda d, q, url: notification(d, q),
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        if self.path == "/api/platform":
            fields = {k: v[0] for k, v in parse_qs(body).items()}
            self.server.store.append("licence_requests", fields)
            self.log_message("licence request refused: license_key=%s package=%s",
                             fields.get("license_key"), fields.get("package"))
            self.reply(403, {"error": "licence refused"})
        elif self.path.startswith("/link/") and self.path[6:] in LINK:
            url = "http://%s:%d/" % self.server.server_address
            with LOCK:
                answer = LINK[self.path[6:]](self.server.store.data, json.loads(body or "{}"), url)
                self.server.store.save()
            self.log_message("link %s", self.path[6:])
            self.reply(200, answer)
        else:
            self.reply(404, {"error": "unknown route"})

    def do_GET(self):
        url = urlparse(self.path)
        if url.path.startswith("/updates/"):
            return self.update_file(os.path.basename(url.path))
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        data = self.server.store.data
        client = client_of(data, data["tokens"].get(q.get("token"), q.get("client")))
        if url.path != "/account" or not client:
            return self.reply(404, {"error": "unknown page"})
        product = data["products"][client["productId"]]
        page = "<html><body><h1>%s</h1><p>%s (%s)</p></body></html>" % (html.escape(client["name"]), html.escape(product["name"]), product["type"])
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.end_headers()
        self.wfile.write(page.encode())

    def update_file(self, name):
        path = os.path.join(os.path.dirname(os.path.abspath(self.server.store.path)), "updates", name)
        if not name or not os.path.isfile(path):
            return self.reply(404, {"error": "no such update file"})
        data = open(path, "rb").read()
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def reply(self, code, obj):
        data = json.dumps(obj).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    port = int(sys.argv[1])
    path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "support_data.json")
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.store = Store(path)
    print("support stand-in listening on 127.0.0.1:%d, data in %s" % (port, path), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
