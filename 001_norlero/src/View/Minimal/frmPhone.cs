/*
 * A small call window that registers a SIP phone line and lets the user start and stop a call to
 * one preset number. The constructors wire the Softphone events and then register. Each state
 * event updates a status label, and ButtonsManagement switches the buttons: a successful
 * registration or a finished call enables Call, and states of a live call enable Stop. Click
 * handlers are attached only when a button is enabled, so both buttons do nothing until the first
 * such event arrives. Dispose detaches the events before disposing the phone.
 */
using System;
using System.Windows.Forms;
using Ozeki.VoIP;

namespace norlero.View.Minimal
{
    public partial class frmPhone : Form
    {
        #region adicionados
        /// <summary>
        /// Number dialled by the Call button; while it is blank, clicking Call does nothing.
        /// </summary>
        public string NumberToDial { get; set; }

        /// <summary>
        /// Each call adds another pair of handlers, so it is paired with UnsubscribePhoneEvents.
        /// </summary>
        public void SubscribePhoneEvents()
        {
            phone.PhoneLineStateChanged += new System.EventHandler<Ozeki.VoIP.RegistrationStateChangedArgs>(Phone_PhoneLineStateChanged);
            phone.CallStateChanged += new System.EventHandler<Ozeki.VoIP.CallStateChangedArgs>(Phone_CallStateChanged);
        }

        public void UnsubscribePhoneEvents()
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            phone.PhoneLineStateChanged -= new System.EventHandler<Ozeki.VoIP.RegistrationStateChangedArgs>(Phone_PhoneLineStateChanged);
            phone.CallStateChanged -= new System.EventHandler<Ozeki.VoIP.CallStateChangedArgs>(Phone_CallStateChanged);
        }
        #endregion

        /// <summary>
        /// One softphone per window, disposed together with it.
        /// </summary>
        Softphone phone = new Softphone();

        #region Construtores
        public frmPhone()
        {
            InitializeComponent();
            // Handlers are attached before Register so that a state change raised during
            // registration reaches them.
            SubscribePhoneEvents();
            PhoneRegisterSIP();
        }

        public frmPhone(string numberToDial)
        {
            InitializeComponent();
            SubscribePhoneEvents();
            PhoneRegisterSIP();

            // A null or blank number leaves NumberToDial unset; otherwise it is stored trimmed.
            if (!string.IsNullOrWhiteSpace(numberToDial))
            {
                NumberToDial = numberToDial.Trim();
            }
        }
        #endregion

        #region Eventos
        private void PhoneRegisterSIP()
        {
            // For example, ProductName "App", ClientID "7" and Name "Desk" register as
            // "App-[7]Desk".
            phone.Register(string.Format("{0}-[{1}]{2}", Link.User.ProductName, Link.User.ClientID, Link.User.Name));
        }

        /// <summary>
        /// The label and button updates go through Invoke so they run on the UI thread whatever
        /// thread raises this event.
        /// </summary>
        private void Phone_CallStateChanged(object sender, CallStateChangedArgs e)
        {
            // The raw state is shown first; for Denied it is then overwritten with the error.
            SetStatusLabel(this.toolStripStatusLabel_CallState, e.State.ToString());

            // States not listed leave the buttons as they are.
            switch (e.State)
            {
                case CallState.Denied:
                    ButtonsManagement(false);
                    SetStatusLabel(this.toolStripStatusLabel_CallState, e.State + ": " + e.Error.ToString());
                    break;
                case CallState.Initiating:
                    ButtonsManagement(true);
                    break;
                case CallState.Ringing:
                    ButtonsManagement(true);
                    break;
                case CallState.Answered:
                    ButtonsManagement(true);
                    break;
                case CallState.InCall:
                    ButtonsManagement(true);
                    break;
                case CallState.Cancelled:
                    ButtonsManagement(false);
                    break;
                case CallState.Completed:
                    ButtonsManagement(false);
                    break;
                // A held call is still a call: Stop stays usable and Call disabled.
                case CallState.LocalHeld:
                    ButtonsManagement(true);
                    break;
                default:
                    break;
            }
        }

        private void ButtonsManagement(bool inCall)
        {
            // Exactly one of the two buttons is enabled at a time.
            EnableCallButton(!inCall);

            EnableStopButton(inCall);
        }

        private void SetStatusLabel(ToolStripStatusLabel label, string text)
        {
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() => label.Text = text));
            else
                label.Text = text;
        }

        private void EnableCallButton(bool enable)
        {
            // Control.Invoke runs the delegate directly when already on the UI thread, and
            // marshals it there otherwise.
            this.Invoke(new MethodInvoker(() =>
            {
                this.btnCall.Enabled = enable;

                if (enable)
                {
                    // Removing before adding keeps exactly one handler, so enabling twice does not
                    // make one click start two calls.
                    this.btnCall.Click -= new System.EventHandler(this.btnCall_Click);
                    this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
                }
                else
                {
                    this.btnCall.Click -= new System.EventHandler(this.btnCall_Click);
                }
            }));
        }

        private void EnableStopButton(bool enable)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.btnStop.Enabled = enable;

                if (enable)
                {
                    this.btnStop.Click -= new System.EventHandler(this.btnStop_Click);
                    this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
                }
                else
                {
                    this.btnStop.Click -= new System.EventHandler(this.btnStop_Click);
                }
            }));
        }

        private void Phone_PhoneLineStateChanged(object sender, RegistrationStateChangedArgs e)
        {
            SetStatusLabel(this.toolStripStatusLabel_LineState, e.State.ToString());

            switch (e.State)
            {
                // Success enables Call; Error only updates the label and leaves the buttons
                // unchanged.
                case RegState.RegistrationSucceeded:
                    ButtonsManagement(false);
                    break;
                case RegState.Error:
                    SetStatusLabel(this.toolStripStatusLabel_LineState, e.State + ": " + e.Error.ToString());
                    break;
            }
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            StartCall();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopCall();
        }
        #endregion

        #region Métodos
        private void StartCall()
        {
            // Does nothing when no number has been set.
            if (!string.IsNullOrWhiteSpace(NumberToDial))
            {
                phone.StartCall(NumberToDial);
            }
        }

        private void StartCall(string numberToDial)
        {
            if (!string.IsNullOrWhiteSpace(numberToDial))
            {
                // Stores the trimmed number, then dials it through the parameterless overload.
                NumberToDial = numberToDial.Trim();

                StartCall();
            }
        }

        private void StopCall()
        {
            phone.StopCall();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Phone events are detached first so no state change reaches controls that are being
            // disposed; the phone closes with its screen.
            UnsubscribePhoneEvents();

            // The phone is disposed only on the disposing path, while the events are detached on
            // both paths.
            if (disposing)
            {
                phone.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
