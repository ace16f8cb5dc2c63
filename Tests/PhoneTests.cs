using System.Collections.Concurrent;
using Ozeki.VoIP;
using Xunit;

namespace norlero.Tests
{
    /// <summary>The phone screen's Softphone over the VoIP stand-in.</summary>
    public class PhoneTests
    {
        [Fact]
        public void CallIsPlacedOnlyOnARegisteredLineAndEndsWhenStopped()
        {
            var states = new BlockingCollection<object>();
            using (var phone = new Softphone())
            {
                phone.PhoneLineStateChanged += (sender, e) => states.Add(e.State);
                phone.CallStateChanged += (sender, e) => states.Add(e.State);

                phone.StartCall("support");
                phone.Register("Home-[1]Ana Lima");
                Assert.Equal(RegState.RegistrationRequested, Next(states));
                Assert.Equal(RegState.RegistrationSucceeded, Next(states));

                phone.StartCall("support");
                Assert.Equal(CallState.Initiating, Next(states));
                Assert.Equal(CallState.Ringing, Next(states));
                Assert.Equal(CallState.InCall, Next(states));
                phone.StopCall();
                Assert.Equal(CallState.Completed, Next(states));
                Assert.False(states.TryTake(out object more, 1000), "state after the call ended: " + more);
            }
        }

        private static object Next(BlockingCollection<object> states)
        {
            Assert.True(states.TryTake(out object state, 5000), "no state change");
            return state;
        }
    }
}
