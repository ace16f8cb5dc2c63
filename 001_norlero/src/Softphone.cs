using System;
using Ozeki.VoIP;
using Ozeki.VoIP.SDK;
using Ozeki.Media;
using Ozeki.Media.MediaHandlers;

namespace norlero
{
    class Softphone : IDisposable
    {
        private ISoftPhone _softphone;
        private IPhoneLine _phoneLine;
        private RegState _phoneLineState;
        private IPhoneCall _call;
        private Microphone _microphone;
        private Speaker _speaker;
        private PhoneCallAudioSender _mediaSender;
        private PhoneCallAudioReceiver _mediaReceiver;
        private MediaConnector _connector;

        /// <summary>
        /// Raised when the phone line state changed.
        /// </summary>
        public event EventHandler<RegistrationStateChangedArgs> PhoneLineStateChanged;

        /// <summary>
        /// Raised when the call state changed.
        /// </summary>
        public event EventHandler<CallStateChangedArgs> CallStateChanged;

        private const string DOMAIN_HOST = "sip.provider.example";
        private const string K_AUTHENTICATION_ID = "<SIP_USER_ID>";
        private const string K_AUTHENTICATION_PASSWORD = "<SIP_PASSWORD>";

        public Softphone() {
            _softphone = SoftPhoneFactory.CreateSoftPhone(SoftPhoneFactory.GetLocalIP(), 5000, 10000);

            /* Get default microphone */            
            _microphone = Microphone.GetDefaultDevice();

            /* Get default speaker */
            _speaker = Speaker.GetDefaultDevice();
            _connector = new MediaConnector();
            _mediaSender = new PhoneCallAudioSender();
            _mediaReceiver = new PhoneCallAudioReceiver();
        }

        /// <summary>
        /// Register a phone line with the given parameters. (<seealso cref="phoneLine_PhoneLineStateChanged"/>)
        /// </summary>
        /// <param name="displayName"></param>
        public void Register(string displayName) {
            try {
                SIPAccount sipAccount = new SIPAccount(true, displayName, K_AUTHENTICATION_ID, K_AUTHENTICATION_ID, K_AUTHENTICATION_PASSWORD, DOMAIN_HOST);
                _phoneLine = _softphone.CreatePhoneLine(sipAccount);
                _phoneLine.RegistrationInfo.UserAgentName = StringResources.geral_ApplicationTitle;

                _phoneLine.RegistrationStateChanged += phoneLine_PhoneLineStateChanged;
                _softphone.RegisterPhoneLine(_phoneLine);
            }
            catch (Exception ex) {
                System.Console.WriteLine("Error during SIP registration: " + ex.ToString());
                phoneLine_PhoneLineStateChanged(this, new RegistrationStateChangedArgs(RegState.Error, ex.Message));
            }
        }

        
        /// <summary>
        /// Remembers the line state and raises the <see cref="PhoneLineStateChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void phoneLine_PhoneLineStateChanged(object sender, RegistrationStateChangedArgs e) {
            _phoneLineState = e.State;

            if (PhoneLineStateChanged != null) {
                PhoneLineStateChanged(sender, e);
            }
        }

        /// <summary>
        /// Connect and start all devices included in the call. Attach the call object to all devices.
        /// </summary>
        private void ConnectMedia() {
            /* Connect and start microphone */
            if (_microphone != null) {
                _microphone.Start();
                _connector.Connect(_microphone, _mediaSender);
            }

            /* Connect and start speaker */
            if (_speaker != null) {
                _speaker.Start();
                _connector.Connect(_mediaReceiver, _speaker);
            }            

            _mediaSender.AttachToCall(_call);
            _mediaReceiver.AttachToCall(_call);
        }

        /// <summary>
        /// Stop all devices and detach the call object from all devices.
        /// </summary>
        private void DisconnectMedia() {
            /* Stop microphone */
            if (_microphone != null) {
                _microphone.Stop();
                _connector.Disconnect(_microphone, _mediaSender);
            }

            /* Stop speaker */
            if (_speaker != null) {
                _speaker.Stop();
                _connector.Disconnect(_mediaReceiver, _speaker);
            }            

            _mediaSender.Detach();
            _mediaReceiver.Detach();
        }

        private void WireUpCallEvents() {
            _call.CallStateChanged += call_CallStateChanged;
        }

        private void WireDownCallEvents() {
            _call.CallStateChanged -= call_CallStateChanged;
        }

        /// <summary>
        /// Remembers the state of the call and takes the needed steps.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void call_CallStateChanged(object sender, CallStateChangedArgs e) {

            if (CallStateEx.IsCallEnded(e.State) && _call != null) {
                CallFinished();
            }
            
            switch (e.State) {
                case CallState.Initiating:
                    DisconnectMedia();
                    break;
                case CallState.InCall:
                    ConnectMedia();
                    break;
                case CallState.HoldSuccess:
                    DisconnectMedia();
                    break;
                case CallState.HoldFailed:
                    // The call goes on as it was, so its media stays as it is.
                    break;
                case CallState.RemoteHold:
                    DisconnectMedia();
                    break;
                case CallState.RemoteResume:
                    ConnectMedia();
                    break;
            }
            if (CallStateChanged != null) {
                CallStateChanged(sender, e);
            }
        }

        public void HoldCall() {
            if (_call != null) {
                _call.ToggleHold();
            }
        }

        /// <summary>
        /// Start a call to a phone number.
        /// </summary>
        /// <param name="numberToDial"></param>
        public void StartCall(string numberToDial) {
            if (_phoneLineState != RegState.RegistrationSucceeded) {
                return;
            }

            if (_call == null) {
                _call = _softphone.CreateCallObject(_phoneLine, numberToDial);
                WireUpCallEvents();
                _call.Start();
            }
        }

        /// <summary>
        /// Hang up the call if exist.
        /// </summary>

        public void StopCall() {

            if (_call != null) {
                _call.HangUp();
                _call = null;
            }
        }

        public void CallFinished() {
            DisconnectMedia();
            _mediaReceiver.Detach();
            _mediaSender.Detach();

            WireDownCallEvents();
            _call = null;
        }

        /// <summary>
        /// Releases the allocated resouces.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool disposed = false;
        /// <summary>
        /// Handles the disposing.
        /// </summary>
        /// <param name="disposing">True if user, false if garbage collector.</param>
        protected virtual void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    if (_softphone != null) {
                        _softphone.Close();
                    }

                    if (_call != null) {
                        DisconnectMedia();
                        WireDownCallEvents();
                    }
                }

                disposed = true;
            }
        }
        /// <summary>
        /// Destructs the Softphone object, if Dispose method is not used.
        /// Releases allocated resources.
        /// </summary>
        ~Softphone() {
            Dispose(false);
        }
    }
}
