/*
 * Tests the password window against a fake station and the interface window against this machine's
 * interfaces. control, shared with the settings tests, reads a form's private field by reflection.
 */
using System.Net;
using System.Reflection;
using System.Text.Json.Nodes;

namespace TaltaVo.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// A field name not found gives null, so GetValue throws; a wrong T throws on the cast.
        /// </summary>
        internal static T control<T>(Form form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form)!;

        [Fact]
        public void PasswordWindowRefusesAWrongPasswordAndAcceptsTheRightOne()
        {
            using Responder responder = new(request =>
            {
                // Only "right one" is accepted; any other password gets Result 1 and an error
                // text.
                bool right = request["Data"]!["Password"]!.GetValue<string>() == "right one";
                return new[] { Responder.Reply(request, request["Target"]!.GetValue<string>(), new JsonObject { ["Result"] = right ? 0 : 1, ["Error"] = right ? "" : "Wrong password!" }) };
            });
            using PasswordWindow window = new(Responder.Station(), new Point(400, 300));
            window.Show();
            TextBox txtPassword = control<TextBox>(window, "txtPassword");
            Button btnOk = control<Button>(window, "btnOk");

            txtPassword.Text = "wrong";
            List<string> messages = MessageBoxes.Closing(btnOk.PerformClick);
            Assert.Contains(messages, x => x.Contains("Wrong password!"));
            Assert.NotEqual(DialogResult.OK, window.DialogResult);
            // After a wrong password the window stays open without an OK result.
            Assert.True(window.Visible);

            txtPassword.Text = "right one";
            Assert.Empty(MessageBoxes.Closing(btnOk.PerformClick));
            Assert.Equal(DialogResult.OK, window.DialogResult);
        }

        [Fact]
        public void PasswordWindowStaysShutOnAnAnswerWithoutAResult()
        {
            using Responder responder = new(request => new[] { Responder.Reply(request, request["Target"]!.GetValue<string>(), JsonValue.Create("busy")!) });
            using PasswordWindow window = new(Responder.Station(), new Point(400, 300));
            window.Show();
            // Data is a plain string with no Result, so the window reports no valid response.
            List<string> messages = MessageBoxes.Closing(control<Button>(window, "btnOk").PerformClick);
            Assert.Contains(messages, x => x.Contains("No valid response received!"));
            Assert.NotEqual(DialogResult.OK, window.DialogResult);
        }

        [Fact]
        public void InterfacesWindowHandsBackTheCheckedAddresses()
        {
            // The window fills this list with the checked interfaces when OK is pressed.
            List<Constants.IpAddressSubnet> selected = new();
            using InterfacesWindow window = new(ref selected);
            window.Show();
            CheckedListBox clbInterfaces = control<CheckedListBox>(window, "clbInterfaces");
            Assert.NotEqual(0, clbInterfaces.Items.Count);
            int last = clbInterfaces.Items.Count - 1;
            clbInterfaces.SetItemChecked(last, true);

            control<Button>(window, "btnOk").PerformClick();

            Constants.IpAddressSubnet ipSubnet = Assert.Single(selected);
            // Each list item shows ": address / mask" for its interface.
            Assert.Contains($": {ipSubnet.ipAddress} / {ipSubnet.subnetMask}", (string)clbInterfaces.Items[last]);
        }
    }
}
