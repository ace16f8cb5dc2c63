/*
 * Shows the hero cards of a bot message inside an embedded web page and sends button presses back
 * to the bot logic. The constructors point the WebBrowser at a local HTML file next to the
 * executable. When that page finishes loading, DocumentCompleted calls LoadEntryPanel, which turns
 * each hero-card attachment into a call of the page's addEntryPanelHeroCard script and then sets
 * the body font size. When a button on the page is pressed, the page calls
 * EntryPanelHeroCardButtonClick back through ObjectForScripting. Script calls work only once the
 * document has loaded, so the page load drives the whole sequence.
 */
using Newtonsoft.Json;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Bot;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace norlero.View.Full
{
    [ComVisible(true)]
    public partial class ucEntryPanel : UserControl
    {
        /// <summary>
        /// Message whose attachments are drawn; when null nothing is drawn, and it can be set later
        /// and LoadEntryPanel called again once the page has loaded.
        /// </summary>
        public MessageActivity EntryPanel { get; set; }
        /// <summary>
        /// Appended by plain concatenation to the executable's folder, which is why it starts with
        /// a backslash.
        /// </summary>
        private const string htmlFile = @"\View\Minimal\entrypanel\index.html";

        #region Construtores
        public ucEntryPanel()
        {
            InitializeComponent();

            //define características e inicia navegação do WebBrowser
            EntryPanelBrowserConfig();
        }

        public ucEntryPanel(MessageActivity entryPanelMessageActivity)
        {
            InitializeComponent();

            // Stored before navigation starts so the message is in place when DocumentCompleted
            // runs.
            EntryPanel = entryPanelMessageActivity;

            //define características e inicia navegação do WebBrowser
            EntryPanelBrowserConfig();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Define características e inicia navegação do WebBrowser.
        /// </summary>
        private void EntryPanelBrowserConfig()
        {
            string htmlPath = Path.GetDirectoryName(Application.ExecutablePath) + htmlFile;

            // If the page is missing no navigation happens, DocumentCompleted never fires and no
            // card is shown; the browser settings below are still applied.
            if (File.Exists(htmlPath))
            {
                this.entryPanelBrowser.Navigate(htmlPath);
            }

            //Bloqueia entrada de arquivos arrastando e soltando no browser
            this.entryPanelBrowser.AllowWebBrowserDrop = false;

            //Bloqueia uso do menu contextual
            this.entryPanelBrowser.IsWebBrowserContextMenuEnabled = false;

            //Ignora as teclas de atalho do (IE)
            this.entryPanelBrowser.WebBrowserShortcutsEnabled = false;

            //Possibilita uso de eventos de componente JavaScript no código C#
            this.entryPanelBrowser.ObjectForScripting = this;

            //Suprime caixa de mensagem de erros de script
            this.entryPanelBrowser.ScriptErrorsSuppressed = true;
        }

        /// <summary>
        /// Ao completar carregar o browser, inicia a montagem do painel de entradas de chat
        /// </summary>
        private void entryPanelBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            LoadEntryPanel();
        }

        /// <summary>
        /// Inicia processo de montagem do painel de entradas de chat
        /// </summary>
        public void LoadEntryPanel()
        {
            // A null message means there is nothing to draw, so the page is left empty.
            if (EntryPanel != null)
            {
                SetEntryPanel();
            }
        }

        private void SetEntryPanel()
        {
            // A null attachment list counts as empty, and the font size is only sent when at least
            // one attachment exists.
            if (EntryPanel?.Attachments?.Count > 0)
            {
                foreach (Attachment attachment in EntryPanel.Attachments)
                {
                    string contentType = attachment.ContentType;

                    // Only hero cards are handled; attachments of any other content type are
                    // skipped without notice.
                    switch (contentType)
                    {
                        case HeroCard.ContentType:
                            // The content is turned back into text and parsed into a new HeroCard,
                            // so the in-place edits in SetHeroCard touch only this copy and not
                            // EntryPanel's attachment.
                            HeroCard heroCard = JsonConvert.DeserializeObject<HeroCard>(attachment.Content.ToString());

                            SetHeroCard(heroCard.Title, heroCard.Subtitle, heroCard.Text, GetImageFromHeroCard(heroCard), heroCard.Buttons);
                            break;
                    }
                }

                // Sent once, after all cards have been added.
                SetPanelFontSize();
            }
        }

        private void SetHeroCard(string title, string subtitle, string text, string imageUrl, IList<CardAction> buttons)
        {
            // A card with no buttons is not sent to the page at all.
            if (buttons.Count > 0)
            {
                title = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(title));
                subtitle = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(subtitle));
                text = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(text));

                foreach (CardAction button in buttons)
                {
                    // Button texts are rewritten in place before serialization, so the values the
                    // page later sends back to EntryPanelHeroCardButtonClick are these processed
                    // ones.
                    button.Title = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(button.Title));
                    button.Text = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(button.Text));
                    button.DisplayText = Misc.HtmlEncode(Misc.ConvertUrlsToLinks(button.DisplayText));
                }

                string buttonsJsonArray = JsonConvert.SerializeObject(buttons);

                // Order must match the parameters of addEntryPanelHeroCard: title, subtitle, text,
                // image URL, then the buttons as one JSON array string.
                object[] funcParam = new object[] { title, subtitle, text, imageUrl, buttonsJsonArray };

                try
                {
                    MethodInvoker action = new MethodInvoker(() =>
                    {
                        this.entryPanelBrowser.Document.InvokeScript("addEntryPanelHeroCard", funcParam);
                    });

                    // InvokeScript has to run on the control's thread, so calls from another
                    // thread are marshalled through Invoke.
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
                    // Failures are logged and not rethrown, so one bad card does not stop the
                    // remaining attachments.
                    Database.InsertEvent("ucEntryPanel.SetHeroCard: " + ex.Message, "wizard", "me", true);
                }
            }
        }

        private void SetPanelFontSize()
        {
            // The option is passed to setBodyFontSize as its string form.
            object[] funcParam = new object[] { Link.FontSizeOption.ToString() };

            try
            {
                MethodInvoker action = new MethodInvoker(() =>
                {
                    this.entryPanelBrowser.Document.InvokeScript("setBodyFontSize", funcParam);
                });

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
                Database.InsertEvent("ucEntryPanel.SetPanelFontSize: " + ex.Message, "wizard", "me", true);
            }
        }

        private string GetImageFromHeroCard(HeroCard heroCard)
        {
            string imageUrl = string.Empty;

            try
            {
                // Only the first image is used; with no images, or a null list, the URL stays an
                // empty string.
                if (heroCard?.Images?.Count > 0)
                {
                    imageUrl = heroCard.Images[0].Url;
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ucEntryPanel.GetImageFromHeroCard: " + ex.Message, "wizard", "me", true);
            }

            return imageUrl;
        }

        /// <summary>
        /// Método para ser chamado via javascript apertando em um botão do hero card
        /// </summary>
        /// <param name="jsonSelectedButton">botão selecionado em JSON</param>
        public void EntryPanelHeroCardButtonClick(string jsonSelectedButton)
        {
            try
            {
                // The page's JSON is parsed back into a CardAction and handed to
                // Link.HeroCardPerformSelectedAction; malformed JSON ends in the log rather than
                // an exception.
                Link.HeroCardPerformSelectedAction(JsonConvert.DeserializeObject<CardAction>(jsonSelectedButton), 0, 0);
            }
            catch (Exception ex)
            {
                Database.InsertEvent("ucEntryPanel.EntryPanelHeroCardButtonClick: " + ex.Message, "wizard", "me", true);
            }
        }
        #endregion
    }
}
