/*
 * Tests Form1's change-IP path. Each test starts with three devices, runs a search and selects the
 * second row, which is SN-2 at 10.1.0.2. ChangeIP sets fillDialog before it clicks the button, so
 * the harness timer fills in and confirms the dialog. Results are read from that row, the status
 * bar and the recorded error boxes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace ESTService.Tests
{
    public class SetIPTests : FormHarness
    {
        public SetIPTests()
        {
            Start("SN-1 00:00:00:00:00:01 10.1.0.1 255.255.0.0 admin pw",
                  "SN-2 00:00:00:00:00:02 10.1.0.2 255.255.0.0 admin pw",
                  "SN-3 00:00:00:00:00:03 10.1.0.3 255.255.0.0 admin pw");
            Search();
            Devices.Items[1].Selected = true;
        }

        /// <summary>Opens the dialog with the change-IP button and confirms it with these values.</summary>
        private void ChangeIP(string ip, string netmask, string user, string password)
        {
            string shownIP = null;
            // Runs on a timer tick while the dialog is shown. It records the IP the dialog started
            // with before it overwrites the fields.
            fillDialog = dialog =>
            {
                shownIP = Find<TextBox>(dialog, "txtIP").Text;
                Find<TextBox>(dialog, "txtIP").Text = ip;
                Find<TextBox>(dialog, "txtNetmask").Text = netmask;
                Find<TextBox>(dialog, "txtUser").Text = user;
                Find<TextBox>(dialog, "txtPassword").Text = password;
                Find<Button>(dialog, "btnOK").PerformClick();
            };
            Find<Button>("btnChangeIp").PerformClick();
            // Stays null, and the assertion fails, if the dialog never appeared to the timer.
            Assert.Equal("10.1.0.2", shownIP);
        }

        [Fact]
        public void ChangeIPGivesTheDeviceItsNewAddress()
        {
            ChangeIP("10.1.0.99", "255.255.255.0", "admin", "pw");
            // Checked before WaitIdle, while the change may still be running.
            Assert.Equal("Die IP-Adresse wurde für %1 Geräte geändert.", Status);
            WaitIdle();

            Assert.Empty(messages);
            Assert.Equal(new[] { "2", "SN-2", "00:00:00:00:00:02", "10.1.0.99", "255.255.255.0" }, Row(1));
        }

        [Theory]
        [InlineData("10.1.0.2", "admin", "falsch", "ERROR : Falsches Passwort.")]
        [InlineData("10.1.0.3", "admin", "pw", "ERROR : IP-Adresse 10.1.0.3 konnte nicht festgelegt werden, da die IP-Adresse bereits durch ein anderes Gerät belegt ist.")]
        [InlineData("", "admin", "pw", "ERROR : Ein benötigte Funktion hat einen Fehler zurückgegeben.")]
        public void RefusedChangeShowsWhyAndKeepsTheAddress(string ip, string user, string password, string message)
        {
            ChangeIP(ip, "255.255.0.0", user, password);
            WaitIdle();

            Assert.Equal(new[] { message }, messages);
            Assert.Equal("10.1.0.2", Row(1)[3]);
        }

        [Fact]
        public void CancelOrNoSelectedRowChangesNothing()
        {
            // Cancelling must not start the worker.
            fillDialog = dialog => Find<Button>(dialog, "btnCancel").PerformClick();
            Find<Button>("btnChangeIp").PerformClick();
            Assert.False(Field<BackgroundWorker>("backgroundWorkerSetIP").IsBusy);

            // With no row selected, the menu item must report the list-view index error and leave
            // the address as it was.
            Devices.Items[1].Selected = false;
            Field<ToolStripMenuItem>("iPAdresseÄndernToolStripMenuItem").PerformClick();

            Assert.Equal(new[] { "ERROR : Index liegt außerhalb der ListView-Grenzen." }, messages);
            Assert.Equal("10.1.0.2", Row(1)[3]);
        }
    }
}
