/*
 * Lists subscription plans in an embedded web page and reports when the user chooses to subscribe.
 * The constructors apply Link.LayoutConfig, store the plans and navigate to a local HTML file.
 * Once the page has loaded, DocumentCompleted runs FillSubscriptions, which parses each plan as
 * JSON. AddPlan then formats the plan's name, currency symbol, price parts and description lines
 * and passes them to the page's addSubscription script. The page's subscribe button calls
 * SubscriptionClicked through ObjectForScripting, which raises SubscriptionClick.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Globalization;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Bot;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace norlero.View.Full
{
    [ComVisible(true)]
    public partial class ucSubscription : UserControl
    {
        #region Eventos
        /// <summary>
        /// Raised with a null sender and empty EventArgs, so handlers cannot tell which plan was
        /// chosen.
        /// </summary>
        public event EventHandler SubscriptionClick;
        #endregion

        /// <summary>
        /// Empty by default, so the parameterless constructor shows no plans.
        /// </summary>
        private object[] Subscriptions = new object[] { };
        private const string htmlFile = @"\View\Minimal\subscription\index.html";

        #region Construtores
        public ucSubscription()
        {
            InitializeComponent();
            Link.LayoutConfig(this);

            SubscriptionsBrowserConfig();
        }

        public ucSubscription(object[] subscriptions)
        {
            InitializeComponent();
            Link.LayoutConfig(this);
            Subscriptions = subscriptions;

            SubscriptionsBrowserConfig();
        }
        #endregion

        #region Métodos
        private void FillSubscriptions()
        {
            if (Subscriptions?.Length > 0)
            {
                foreach (object subscription in Subscriptions)
                {
                    // Each element's text form must be a JSON object; a JObject or a JSON string
                    // both give that.
                    JObject jSubscription = JsonConvert.DeserializeObject<JObject>(subscription.ToString());
                    AddPlan(jSubscription);
                }
            }
        }

        /// <summary>
        /// Define características e inicia navegação do WebBrowser.
        /// </summary>
        private void SubscriptionsBrowserConfig()
        {
            string htmlPath = Path.GetDirectoryName(Application.ExecutablePath) + htmlFile;

            // If the page is missing, DocumentCompleted never fires and no plan is added.
            if (File.Exists(htmlPath))
            {
                this.webBrowserSubscription.Navigate(htmlPath);
            }

            //Bloqueia entrada de arquivos arrastando e soltando no browser
            this.webBrowserSubscription.AllowWebBrowserDrop = false;

            //Bloqueia uso do menu contextual
            this.webBrowserSubscription.IsWebBrowserContextMenuEnabled = false;

            //Ignora as teclas de atalho do (IE)
            this.webBrowserSubscription.WebBrowserShortcutsEnabled = false;

            //Possibilita uso de eventos de componente JavaScript no código C#
            this.webBrowserSubscription.ObjectForScripting = this;

            //Suprime caixa de mensagem de erros de script
            this.webBrowserSubscription.ScriptErrorsSuppressed = true;
        }

        /// <summary>
        /// Ao completar carregar o browser, inicia a montagem da lista de assinaturas
        /// </summary>
        private void webBrowserSubscription_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            FillSubscriptions();
        }

        /// <summary>
        /// Método para ser chamado via javascript apertando o botão "Assinar" em um plano da lista de assinaturas
        /// </summary>
        public void SubscriptionClicked()
        {
            SubscriptionClick?.Invoke(null, new EventArgs());
        }

        private void AddPlan(JObject plan)
        {
            if (plan != null)
            {
                // The same header, "GO PREMIUM", is used for every plan.
                string title = "go premium".ToUpper();

                string name = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(plan.SelectToken("Name").ToString()));

                //simbolo da moeda
                string currencySymbol = plan.SelectToken("Currency").ToString().ToUpper();

                // "EUR" becomes € and "USD" becomes $; any other code, such as "BRL", is shown as
                // the upper-case code itself.
                switch (currencySymbol)
                {
                    case "EUR":
                        currencySymbol = "€";
                        break;
                    case "USD":
                        currencySymbol = "$";
                        break;
                }

                CultureInfo ci = Link.CurrentCulture();

                //valores a serem exibidos
                string priceWhole = "0";
                string priceFraction = "0";

                // The price text is split on the current culture's currency decimal separator:
                // with "," and "19,90" this gives whole "19" and fraction "90", while "20" gives
                // "20" and the fraction stays "0".
                string[] vals = plan.SelectToken("UnitPrice").ToString().Split(new string[] { ci.NumberFormat.CurrencyDecimalSeparator }, System.StringSplitOptions.RemoveEmptyEntries);

                if (vals.Length > 0)
                {
                    priceWhole = vals[0];

                    if (vals.Length > 1)
                    {
                        priceFraction = vals[1];
                    }
                }

                // The description is trimmed and split on '*', dropping empty pieces: "Ads
                // free*Support*" gives two lines.
                string[] subscriptionDescriptionSplitted = plan.SelectToken("Description").ToString().Trim().Split(new char[] { '*' }, System.StringSplitOptions.RemoveEmptyEntries);
                string subscribeNow = StringResources.geral_SubscribeNow.Trim().ToUpper();

                // The description pieces as a JSON array for the page.
                string descriptionJson = JsonConvert.SerializeObject(subscriptionDescriptionSplitted);

                // Order must match the parameters of addSubscription.
                object[] funcParam = new object[] { title, name, priceWhole, priceFraction, currencySymbol, descriptionJson, subscribeNow };

                try
                {
                    MethodInvoker action = new MethodInvoker(() =>
                    {
                        this.webBrowserSubscription.Document.InvokeScript("addSubscription", funcParam);
                    });

                    // InvokeScript runs on the control's thread; calls from other threads are
                    // marshalled through Invoke, and any failure is logged.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(action);
                    }
                    else
                    {
                        action();
                    }
                }
                catch (Exception ex)
                {
                    Database.InsertEvent("ucSubscription.AddPlan: " + ex.Message, "wizard", "me", true);
                }
            }
        }
        #endregion
    }
}
