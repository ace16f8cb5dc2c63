// Stand-in for the commercial VoIP SDK that Softphone.cs and frmPhone.cs call (namespaces Ozeki.VoIP,
// Ozeki.VoIP.SDK, Ozeki.Media, Ozeki.Media.MediaHandlers). No registry serves it, and it needs a SIP
// server and audio devices that are not here. Only the members those two files use, written from them:
// a line registers without a network when its account names a user and a domain; a started call goes
// Initiating, Ringing, InCall on a timer, on a worker thread as a real line does; HangUp completes it.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ozeki.Media;
using Ozeki.Media.MediaHandlers;

namespace Ozeki.VoIP
{
    public enum RegState { NotRegistered, RegistrationRequested, RegistrationSucceeded, Error }

    public enum CallState { Setup, Initiating, Ringing, Answered, InCall, LocalHeld, RemoteHold, RemoteResume, HoldSuccess, HoldFailed, Denied, Cancelled, Completed }

    public static class CallStateEx
    {
        public static bool IsCallEnded(CallState state)
        {
            return state == CallState.Completed || state == CallState.Cancelled || state == CallState.Denied;
        }
    }

    public class RegistrationStateChangedArgs : EventArgs
    {
        public RegState State { get; }
        public string Error { get; }
        public RegistrationStateChangedArgs(RegState state, string error) { State = state; Error = error; }
    }

    public class CallStateChangedArgs : EventArgs
    {
        public CallState State { get; }
        public string Error { get; }
        public CallStateChangedArgs(CallState state, string error) { State = state; Error = error; }
    }

    public class SIPAccount
    {
        public string DisplayName { get; }
        public string UserName { get; }
        public string DomainHost { get; }

        /// <summary>
        /// registrationRequired, registerName and registerPassword are dropped here, unlike Ozeki's
        /// SIPAccount, which keeps them for registering with the server; in this stub, registration
        /// success depends only on the user and domain.
        /// </summary>
        public SIPAccount(bool registrationRequired, string displayName, string userName, string registerName, string registerPassword, string domainHost)
        {
            DisplayName = displayName;
            UserName = userName;
            DomainHost = domainHost;
        }
    }

    public class RegistrationInfo
    {
        public string UserAgentName { get; set; }
    }

    public interface IPhoneLine
    {
        SIPAccount Account { get; }
        RegistrationInfo RegistrationInfo { get; }
        event EventHandler<RegistrationStateChangedArgs> RegistrationStateChanged;
    }

    public interface IPhoneCall
    {
        string DialedNumber { get; }
        event EventHandler<CallStateChangedArgs> CallStateChanged;
        void Start();
        void HangUp();
        void ToggleHold();
    }

    public interface ISoftPhone
    {
        IPhoneLine CreatePhoneLine(SIPAccount account);
        void RegisterPhoneLine(IPhoneLine line);
        IPhoneCall CreateCallObject(IPhoneLine line, string number);
        void Close();
    }

    internal class PhoneLine : IPhoneLine
    {
        public SIPAccount Account { get; }
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public event EventHandler<RegistrationStateChangedArgs> RegistrationStateChanged;

        public PhoneLine(SIPAccount account) { Account = account; }

        internal void Register()
        {
            bool valid = !string.IsNullOrWhiteSpace(Account.UserName) && !string.IsNullOrWhiteSpace(Account.DomainHost);
            ThreadPool.QueueUserWorkItem(s =>
            {
                Thread.Sleep(PhoneCall.K_STEP_MILLISECONDS);
                RegistrationStateChanged?.Invoke(this, new RegistrationStateChangedArgs(RegState.RegistrationRequested, null));
                RegistrationStateChanged?.Invoke(this, valid ? new RegistrationStateChangedArgs(RegState.RegistrationSucceeded, null)
                    : new RegistrationStateChangedArgs(RegState.Error, "account has no user or domain"));
            });
        }
    }

    internal class PhoneCall : IPhoneCall
    {
        internal const int K_STEP_MILLISECONDS = 300;
        private CallState state = CallState.Setup;
        public string DialedNumber { get; }
        public event EventHandler<CallStateChangedArgs> CallStateChanged;

        public PhoneCall(string number) { DialedNumber = number; }

        private void Change(CallState from, CallState to)
        {
            lock (this)
            {
                if (state != from) return;
                state = to;
            }
            CallStateChanged?.Invoke(this, new CallStateChangedArgs(to, null));
        }

        public void Start()
        {
            ThreadPool.QueueUserWorkItem(s =>
            {
                Change(CallState.Setup, CallState.Initiating);
                Thread.Sleep(K_STEP_MILLISECONDS);
                Change(CallState.Initiating, CallState.Ringing);
                Thread.Sleep(K_STEP_MILLISECONDS);
                Change(CallState.Ringing, CallState.InCall);
            });
        }

        public void HangUp()
        {
            CallState current = state;
            if (!CallStateEx.IsCallEnded(current))
                Change(current, current == CallState.InCall || current == CallState.LocalHeld ? CallState.Completed : CallState.Cancelled);
        }

        public void ToggleHold()
        {
            if (state == CallState.InCall) Change(CallState.InCall, CallState.LocalHeld);
            else Change(CallState.LocalHeld, CallState.InCall);
        }
    }

    public class PhoneCallAudioSender : MediaHandler
    {
        public IPhoneCall Call { get; private set; }
        public void AttachToCall(IPhoneCall call) { Call = call; }
        public void Detach() { Call = null; }
    }

    public class PhoneCallAudioReceiver : PhoneCallAudioSender
    {
    }
}

namespace Ozeki.VoIP.SDK
{
    public static class SoftPhoneFactory
    {
        /// <summary>
        /// The address and port range are ignored and no socket is opened, unlike the Ozeki
        /// factory, which binds its SIP transport to the given address within minPort to maxPort.
        /// </summary>
        public static ISoftPhone CreateSoftPhone(IPAddress localAddress, int minPort, int maxPort)
        {
            return new SoftPhone();
        }

        public static IPAddress GetLocalIP()
        {
            return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.Loopback;
        }

        private class SoftPhone : ISoftPhone
        {
            public IPhoneLine CreatePhoneLine(SIPAccount account) { return new PhoneLine(account); }
            public void RegisterPhoneLine(IPhoneLine line) { ((PhoneLine)line).Register(); }
            public IPhoneCall CreateCallObject(IPhoneLine line, string number) { return new PhoneCall(number); }
            /// <summary>
            /// Close does nothing in this stub, whereas the real softphone releases its network and
            /// media resources.
            /// </summary>
            public void Close() { }
        }
    }
}

namespace Ozeki.Media
{
    public class MediaHandler
    {
        public MediaHandler Target { get; internal set; }
    }

    public class MediaConnector
    {
        public void Connect(MediaHandler source, MediaHandler target) { source.Target = target; }
        public void Disconnect(MediaHandler source, MediaHandler target) { if (source.Target == target) source.Target = null; }
    }
}

namespace Ozeki.Media.MediaHandlers
{
    /// <summary>The machine's default audio device; here there is none to open, so Start and Stop only mark it.</summary>
    public class AudioDevice : MediaHandler
    {
        public bool Started { get; private set; }
        public void Start() { Started = true; }
        public void Stop() { Started = false; }
    }

    public class Microphone : AudioDevice
    {
        public static Microphone GetDefaultDevice() { return new Microphone(); }
    }

    public class Speaker : AudioDevice
    {
        public static Speaker GetDefaultDevice() { return new Speaker(); }
    }
}
