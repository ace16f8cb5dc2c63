/*
 * xUnit tests that check the library's hashing, link conversion, reversible encryption and token
 * round trips, script timeouts, script storage, key containers and bot-card updates. Most tests
 * call static helpers directly. The timeout test first runs ShellAsPowerShell, which changes PATH
 * for the whole test process. The storage and bot tests write through the library's own
 * persistence with fixed ids (script 77, conversation 21), so they share whatever store that uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using norlero.WizardLibrary;
using norlero.WizardLibrary.Bot;
using norlero.WizardLibrary.Scripts;
using norlero.WizardLibrary.Serialization;
using Xunit;

namespace norlero.Tests
{
    public class WizardLibraryTests
    {
        [Fact]
        public void PasswordsTravelAsLowerCaseHexMd5()
        {
            // The expected digest is 32 lowercase hex characters, so an uppercase or differently
            // encoded result fails, and the second assert requires both hashing helpers to produce
            // the identical string.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Security.EncryptMD5("abc"));
            Assert.Equal(Security.EncryptMD5("abc"), Security.ComputeMD5Hash("abc"));
        }

        [Fact]
        public void BareAddressesBecomeAbsoluteLinksAndAbsoluteOnesStay()
        {
            Assert.Equal("See http://www.example.org or https://www.example.net/a", Misc.ConvertUrlsToLinks("See www.example.org or https://www.example.net/a"));
        }

        [Fact]
        public void StoredSecretsAndScriptTokensReadBackAsWritten()
        {
            string cipher = Security.Encrypt("proxy secret");
            // Encrypt must change the text, and Decrypt must restore it exactly; an empty cipher
            // has to come back as an empty string rather than throw.
            Assert.NotEqual("proxy secret", cipher);
            Assert.Equal("proxy secret", Security.Decrypt(cipher));
            Assert.Equal("", Security.Decrypt(""));

            // The token round trip must keep Id, Script and the PowerShell syntax value; Name is
            // set but not checked.
            var script = Security.FromToken<wiz_Script>(Security.ToToken(new wiz_Script { Id = 4, Name = "clean", Script = "echo 1", Syntax = wiz_Script.ScriptSyntax.ssPowerShell }));
            Assert.Equal(4, script.Id);
            Assert.Equal("echo 1", script.Script);
            Assert.Equal(wiz_Script.ScriptSyntax.ssPowerShell, script.Syntax);
        }

        /// <summary>Puts a powershell on the PATH that runs the script file with sh, as this machine has no PowerShell.</summary>
        internal static void ShellAsPowerShell()
        {
            // A fixed folder name means repeated calls reuse the same folder and overwrite the
            // same script.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "norlero-powershell")).FullName;
            // The fake shell runs sh on its fifth argument, so it only works if the library passes
            // the script file path in that position on the powershell command line.
            File.WriteAllText(Path.Combine(dir, "powershell"), "#!/bin/sh\nexec sh \"$5\"\n");
            // chmod must finish before any test can launch the file, or starting it would fail for
            // lack of execute permission.
            Process.Start("chmod", "+x " + Path.Combine(dir, "powershell")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The prefix check keeps repeated calls from stacking the folder onto PATH; the change
            // is process-wide and stays for later tests.
            if (!path.StartsWith(dir))
                Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
        }

        [Fact]
        public void AScriptRunningPastItsTimeoutIsStoppedThere()
        {
            ShellAsPowerShell();
            var watch = Stopwatch.StartNew();
            // The loop would take about 15 seconds, but Timeout is 1000, so Execute must stop it
            // and report failure with false.
            Assert.False(new wiz_Script { Syntax = wiz_Script.ScriptSyntax.ssPowerShell, Script = "for i in $(seq 15); do sleep 1; done", Active = true, Timeout = 1000 }.Execute());
            // Ten seconds leaves room for process startup while still proving the loop was cut off
            // well before it could finish.
            Assert.True(watch.Elapsed.TotalSeconds < 10, "waited " + watch.Elapsed);
        }

        [Fact]
        public void AStoredScriptLoadsWithItsMessage()
        {
            // Load fills the fresh object in place from the record saved under Id 77, so Message
            // must survive the store and not just live in memory.
            var stored = new wiz_Script { Id = 77, Name = "tidy", Script = "echo 1", Message = "Run tidy now?" };
            Assert.True(stored.Save());
            var loaded = new wiz_Script();
            loaded.Load(77);
            Assert.Equal("Run tidy now?", loaded.Message);
        }

        [Fact]
        public void DeletingAContainerRemovesTheKeysItHeld()
        {
            // The Guid keeps each run on its own container, so keys left by another run cannot
            // make the first lookups match.
            string container = "norlero-test-" + System.Guid.NewGuid();
            string first = AsymmetricEncryptionService.GetKeyFromContainer(false, container).PublicPrivateKeyPairXml;
            // A second lookup by the same name must return the stored pair, not generate a new
            // one.
            Assert.Equal(first, AsymmetricEncryptionService.GetKeyFromContainer(false, container).PublicPrivateKeyPairXml);
            Assert.True(AsymmetricEncryptionService.DeleteKeyFromContainer(container).Success);
            // After deletion the lookup must create a fresh pair, which proves the old keys were
            // removed.
            Assert.NotEqual(first, AsymmetricEncryptionService.GetKeyFromContainer(false, container).PublicPrivateKeyPairXml);
            // This removes the pair that the previous lookup created.
            AsymmetricEncryptionService.DeleteKeyFromContainer(container);
        }

        [Fact]
        public void ChoosingACardButtonMarksItAndDisablesTheOthers()
        {
            // The message insert below uses the same address and the same 5 passed here, so this
            // user record is set up first.
            Database.UpdateUserInfo("bot@example.org", "104", "Basic", "pw", "8", 5, "Bot", false, true, "freemium", "1", "Acme", "en");
            var card = new HeroCard { Title = "Pick", Buttons = new List<CardAction> { new CardAction { Type = "imBack", Title = "Yes", Value = "y" }, new CardAction { Type = "imBack", Title = "No", Value = "n" } } };
            var activity = new MessageActivity { Attachments = new List<Attachment> { new Attachment { ContentType = HeroCard.ContentType, Content = card } } };
            // The card is stored as serialized MessageActivity JSON, and the returned local id
            // together with conversation 21 addresses that message afterwards.
            int localId = Database.InsertDialogMessage(5, "bot@example.org", new wiz_Message { message = JsonConvert.SerializeObject(activity), conversationID = 21, message_type = wiz_Message.MessageType.Bot });

            // The chosen button is identified by an action with the same type, title and value as
            // the "No" button.
            Assert.True(Database.UpdateBotMessage(21, localId, new CardAction { Type = "imBack", Title = "No", Value = "n" }));

            // Content reads back as JSON text rather than a HeroCard, so it is deserialized again
            // to inspect the buttons.
            var buttons = JsonConvert.DeserializeObject<HeroCard>(Database.GetMessageActivityFromDB(21, localId).Attachments[0].Content.ToString()).Buttons;
            // Only the chosen second button is marked as selected, and every button, including the
            // chosen one, must end up disabled.
            Assert.Equal(new[] { false, true }, buttons.Select(b => b.Selected));
            Assert.All(buttons, b => Assert.False(b.Enabled));
        }
    }
}
