/*
 * Drives the main window as a user does, by clicking its buttons and answering its dialogs, while
 * a Responder plays the stations on this machine. open() answers the adapter dialog that the
 * window's constructor opens, and scan() builds on it. scan() sets the shared fields: the window,
 * the adapter that Responder listens on, and the requests list, which the Responder's thread fills
 * and each test reads afterwards. Dispose closes both the window and the Responder, so every test
 * starts with its ports free.
 */
using System.Net;
using System.Reflection;
using System.Text.Json.Nodes;

namespace TaltaVo.Tests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Also reads non-control members by name, such as the window's selectedIps list.
        /// </summary>
        private static T control<T>(Form form, string name) => WindowTests.control<T>(form, name);
        /// <summary>
        /// Added to from the Responder's receive thread, hence the lock there.
        /// </summary>
        private readonly List<JsonObject> requests = new();
        private MainWindow? window;
        private Responder? responder;
        /// <summary>
        /// Stays IPAddress.None until scan() copies the first selected adapter into it.
        /// </summary>
        private IPAddress adapter = IPAddress.None;

        /// <summary>
        /// Opens the main window as a user does, with the first adapter checked in its dialog.
        /// </summary>
        private static MainWindow open()
        {
            MainWindow? opened = null;
            // The dialog is modal and opens inside the constructor, so it must be answered from
            // Closing's timer while the constructor runs.
            MessageBoxes.Closing(() => opened = new MainWindow(), form =>
            {
                control<CheckedListBox>(form, "clbInterfaces").SetItemChecked(0, true);
                control<Button>(form, "btnOk").PerformClick();
            });
            // Shown only after the constructor, and so the modal adapter dialog, has returned.
            opened!.Show();
            return opened;
        }

        /// <summary>
        /// Opens the main window and scans. On the chosen adapter press-line-1 answers, twice,
        /// from that adapter's address, and remote-hall from 1.1.1.1, outside its subnet; both
        /// take the password "right one". Before the chosen adapter come gone ones, adapters whose
        /// address this machine no longer has, so that their sockets fail.
        /// </summary>
        private DataGridView scan(int gone = 0)
        {
            window = open();
            List<Constants.IpAddressSubnet> selectedIps = control<List<Constants.IpAddressSubnet>>(window, "selectedIps");
            // Read before the gone entries are inserted, so this is the real adapter and not
            // 198.51.100.1.
            adapter = selectedIps[0].ipAddress;
            // Each pass inserts at the front, so with gone = 40 the real adapter ends up at index
            // 40.
            for (int i = 0; i < gone; i++) selectedIps.Insert(0, new() { ipAddress = IPAddress.Parse("198.51.100.1"), subnetMask = IPAddress.Parse("255.255.255.0") });
            JsonObject pressLine = new()
            {
                ["CPU serial number"] = "00002580772", ["New"] = true, ["IP-SB address"] = adapter.ToString(), ["Subnet mask-SB"] = "255.255.255.0",
                ["Device name"] = "press-line-1", ["Protocol"] = "PROFINET", ["IP-AS address"] = "0.0.0.0", ["Software version"] = "V2.1.0-0003",
            };
            JsonObject remoteHall = new() { ["CPU serial number"] = "00002580860", ["New"] = true, ["IP-SB address"] = "1.1.1.1", ["Device name"] = "remote-hall" };
            // A Password request gets one reply for its own target, with Result 0 only for "right
            // one". Any other request gets three replies: press-line-1 twice, to check
            // de-duplication, and then remote-hall.
            responder = new(request =>
            {
                lock (requests) requests.Add(request);
                if (request["Cmd"]!.GetValue<int>() == (int)Constants.is1Cmds.Password)
                {
                    bool right = request["Data"]!["Password"]!.GetValue<string>() == "right one";
                    return new[] { Responder.Reply(request, request["Target"]!.GetValue<string>(), new JsonObject { ["Result"] = right ? 0 : 1, ["Error"] = "" }) };
                }
                // DeepClone is needed because a JsonNode can have only one parent, and pressLine
                // is attached to two replies.
                return new[] { pressLine, pressLine, remoteHall }.Select(x => Responder.Reply(request, x["CPU serial number"]!.GetValue<string>(), x.DeepClone()));
            }, adapter);
            // An empty list means the gone adapters failed without showing any message box.
            Assert.Empty(MessageBoxes.Closing(control<Button>(window, "btnScan").PerformClick));
            return control<DataGridView>(window, "dgvStations");
        }

        /// <summary>
        /// Finds the handler by the exact runtime type of e, so e must be of the type that the
        /// protected method declares.
        /// </summary>
        private static void raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)!.Invoke(target, new object[] { e });
        }

        [Fact]
        public void ScanShowsEachStationThatAnswersOnTheChosenAdapterOnceInIpOrder()
        {
            DataGridView grid = scan(gone: 40);

            // The first request is not addressed to either station's serial.
            Assert.Equal("FFFF", requests[0]["Target"]!.GetValue<string>());
            Assert.Equal(new[] { "00002580860", "00002580772" }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[1].Value));
            // Columns 0, 3, 4, 5, 8 and 13 are the index, name, IP-SB, subnet mask, protocol and
            // software version.
            Assert.Equal(new object[] { "  2", "press-line-1", adapter.ToString(), "255.255.255.0", "PROFINET", "V2.1.0-0003" },
                new[] { 0, 3, 4, 5, 8, 13 }.Select(i => grid.Rows[1].Cells[i].Value));
            // Gray marks remote-hall as outside the adapter's subnet. The in-subnet row keeps the
            // default colour.
            Assert.Equal(Color.Gray, grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Empty, grid.Rows[1].DefaultCellStyle.BackColor);
            // The 40 failing adapters have been dropped from the list, leaving only the real one.
            Assert.Equal(new[] { adapter }, control<List<Constants.IpAddressSubnet>>(window!, "selectedIps").Select(x => x.ipAddress));
        }

        [Fact]
        public void CtrlCCopiesTheCurrentCellAndTheRowMenuTheRightClickedOne()
        {
            DataGridView grid = scan();
            int name = control<DataGridViewColumn>(window!, "dgvStationsColName").Index;

            grid.CurrentCell = grid.Rows[0].Cells[name];
            raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            Assert.Equal("remote-hall", Clipboard.GetText());

            grid.CurrentCell = grid.Rows[0].Cells[control<DataGridViewColumn>(window!, "dgvStationsColMacAs").Index];
            // This station's MAC-AS cell is empty, and copying it shows the error box. Closing
            // joins all string fields of the box with newlines, so only the first line is
            // compared.
            Assert.Equal(new[] { "Error occured while copy contents to clipboard!" },
                MessageBoxes.Closing(() => raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C))).Select(x => x.Split('\n')[0]));

            // Right-clicks row 1 while the current cell is still on row 0, so the copy below shows
            // that the menu copies the right-clicked row.
            raise(grid, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(name, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
            ContextMenuStrip menu = grid.Rows[1].ContextMenuStrip!;
            raise(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(menu.Items["copy"]));
            Assert.Equal("press-line-1", Clipboard.GetText());
        }

        [Fact]
        public void ExportWritesTheHeaderAndEveryRow()
        {
            scan();
            // A unique name, so runs never collide on the file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");

            // Choose fills the save dialog with the path and clicks its save button.
            MessageBoxes.Closing(control<Button>(window!, "btnExport").PerformClick, form => MessageBoxes.Choose(form, file));

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            // The header and the two scanned rows. Fields are separated by semicolons, and the
            // empty MAC-AS leaves two semicolons in a row.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("No.;CPU serial number;MAC-AS address;Device name;IP-SB address;", lines[0]);
            Assert.StartsWith("  1;00002580860;;remote-hall;1.1.1.1;", lines[1]);
            Assert.StartsWith($"  2;00002580772;;press-line-1;{adapter};", lines[2]);
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            window = open();
            List<string> texts = new();

            MessageBoxes.Closing(control<Button>(window, "btnAbout").PerformClick, form =>
            {
                texts.Add(control<Label>(form, "lblName").Text);
                texts.Add(control<Label>(form, "lblVersion").Text);
                form.Close();
            });

            Assert.Equal(new[] { "ELNENEX+ Detect", "Version 1.0.0.0" }, texts);
        }

        [Fact]
        public void AColumnWidthIsKeptForTheNextStart()
        {
            window = open();
            // Lets the window's pending messages run before the width is read.
            Application.DoEvents();
            DataGridViewColumn column = control<DataGridViewColumn>(window, "dgvStationsColName");
            int width = column.Width;

            // The new width must reach the second window while the first is still open.
            column.Width = width + 37;
            using MainWindow next = open();
            // Puts the original width back, so that later starts do not inherit the extra 37.
            column.Width = width;

            Assert.Equal(width + 37, control<DataGridViewColumn>(next, "dgvStationsColName").Width);
        }

        [Fact]
        public void SettingsOfANewStationOpenOnlyAfterItTakesThePassword()
        {
            DataGridView grid = scan();
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Button btnIs1Settings = control<Button>(window!, "btnIs1Settings");

            // Closing the password dialog without an answer must not open the settings.
            MessageBoxes.Closing(btnIs1Settings.PerformClick, form => form.Close());
            Assert.Empty(window!.OwnedForms);

            MessageBoxes.Closing(btnIs1Settings.PerformClick, form =>
            {
                control<TextBox>(form, "txtPassword").Text = "right one";
                control<Button>(form, "btnOk").PerformClick();
            });
            // The settings form opens owned by the main window, and only after the right password.
            Form settings = Assert.Single(window.OwnedForms);
            Assert.Equal("Selected ELNENEX+: press-line-1", settings.Text);
            // The password went to press-line-1's serial, the station selected by the current cell
            // on row 1.
            Assert.Equal("00002580772", requests.Last(x => x["Cmd"]!.GetValue<int>() == (int)Constants.is1Cmds.Password)["Target"]!.GetValue<string>());
            settings.Close();
        }

        public void Dispose()
        {
            window?.Dispose();
            responder?.Dispose();
        }
    }
}
