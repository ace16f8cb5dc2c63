#!/usr/bin/env python3
"""Stand-in for the support portal, which cannot be had here.

Serves on 127.0.0.1 only: python3 stubs/support_server.py PORT [DATAFILE]
Keeps what it receives in a JSON data file (default: support_data.json beside this file),
read at start and written on change.

Routes:
  POST /api/platform  the licence request of sdk_desktop_csharp (form fields). The stand-in
                      stores the request and always refuses it (403): it never grants a licence.
"""
import json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

LOCK = threading.Lock()


class Store:
    def __init__(self, path):
        self.path = path
        self.data = json.load(open(path)) if os.path.exists(path) else {}

    def append(self, table, row):
        with LOCK:
            self.data.setdefault(table, []).append(row)
            with open(self.path, "w") as f:
                json.dump(self.data, f, indent=1)


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        if self.path == "/api/platform":
            fields = {k: v[0] for k, v in parse_qs(body).items()}
            self.server.store.append("licence_requests", fields)
            self.log_message("licence request refused: license_key=%s package=%s",
                             fields.get("license_key"), fields.get("package"))
            self.reply(403, {"error": "licence refused"})
        else:
            self.reply(404, {"error": "unknown route"})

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
