/*
 * Tests the settings window against two local fake stations: a JSON responder that keeps a field
 * set, a clock and a log of every request, and a plain-text responder that answers telegrams by
 * matching text. Each test opens windows through newStation or oldStation. Both go through show,
 * so Dispose can close them all. A test drives controls found by their private field names, closes
 * message boxes through MessageBoxes.Closing, and checks what reached the fakes with the two sent
 * overloads. The JSON fake's fields, clock and request log are read and written under one lock on
 * fields. Tests set dataExchange to steer the plain fake's Data_Exchange answer.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using static TaltaVo.Constants;

namespace TaltaVo.Tests
{
    /// <summary>
    /// The settings window against a JSON station and a plain-text station on this machine.
    /// </summary>
    public class SettingsWindowTests : IDisposable
    {
        /// <summary>
        /// Delegates to WindowTests.control, so a misspelt field name or a wrong type throws
        /// instead of returning a default.
        /// </summary>
        private static T control<T>(Form form, string name) => WindowTests.control<T>(form, name);
        /// <summary>
        /// Every request the JSON fake received, in arrival order; sent(is1Cmds) filters it by
        /// command.
        /// </summary>
        private readonly List<JsonObject> requests = new();
        /// <summary>
        /// Every telegram the plain fake received; sent(string) counts them by substring.
        /// </summary>
        private readonly List<string> telegrams = new();
        /// <summary>
        /// 2500 bytes, each i*3 cut to a byte, so values wrap (i=86 gives 258, stored as 2); the
        /// log test compares the saved file with this array byte for byte.
        /// </summary>
        private readonly byte[] logFile = Enumerable.Range(0, 2500).Select(i => (byte)(i * 3)).ToArray();
        /// <summary>
        /// The JSON station's state: a scan replies with a copy of it, and set commands write into
        /// it, so a later scan shows the changed values; newStation also builds its station from
        /// it.
        /// </summary>
        private readonly JsonObject fields = new()
        {
            ["CPU serial number"] = "00002580772", ["New"] = true, ["Backplane serial number"] = "BP000101", ["Device name"] = "press-line-1", ["Protocol"] = "Modbus TCP",
            ["IP-SB address"] = "127.0.0.1", ["Subnet mask-SB"] = "255.0.0.0", ["Gateway-SB"] = "127.0.0.1", ["DHCP-SB"] = "Disabled",
            ["IP-AS address"] = "10.98.0.110", ["Subnet mask-AS"] = "255.255.255.0", ["Gateway-AS"] = "0.0.0.0", ["DHCP-AS"] = "Disabled",
            ["MAC-AS address"] = "00:1B:2C:10:00:01", ["MAC-SB address"] = "00:1B:2C:10:00:02", ["MAC-Port 1 address"] = "00:1B:2C:10:00:03",
            ["MAC-Port 2 address"] = "00:1B:2C:10:00:04", ["MAC-Debug address"] = "00:1B:2C:10:00:05",
            ["NTP server 1 IP address"] = "0.0.0.0", ["NTP server 2 IP address"] = "0.0.0.0", ["NTP server 3 IP address"] = "0.0.0.0", ["NTP server 4 IP address"] = "0.0.0.0",
            ["Time zone"] = 23, ["Daylight Saving Time Start"] = "3.5.0", ["Daylight Saving Time End"] = "10.5.0",
        };
        /// <summary>
        /// The JSON station's clock; scans report it split into parts, and TimeSync replaces it.
        /// </summary>
        private DateTime clock = new(2024, 3, 5, 9, 7, 3);
        /// <summary>
        /// Text the plain fake gives for Data_Exchange; a test flips it between two openings of the
        /// ipSb tab.
        /// </summary>
        private string dataExchange = "Disabled";
        private readonly Responder json;
        private readonly Responder plain;
        private readonly List<Form> windows = new();

        /// <summary>
        /// The JSON station reports fields and its clock, keeps what it is set to, sends its log
        /// and refuses every licence; the plain-text station answers each command as an old one.
        /// </summary>
        public SettingsWindowTests()
        {
            json = new(request =>
            {
                is1Cmds cmd = (is1Cmds)request["Cmd"]!.GetValue<int>();
                // Cloned so that writing Result and Error into the reply leaves the logged request
                // unchanged for sent().
                JsonObject data = (JsonObject)request["Data"]!.DeepClone();
                lock (fields)
                {
                    requests.Add(request);
                    if (cmd == is1Cmds.Scan)
                    {
                        // A scan ignores the request's data and answers with a copy of fields plus
                        // the clock's six parts.
                        data = (JsonObject)fields.DeepClone();
                        data["Hours"] = clock.Hour; data["Minutes"] = clock.Minute; data["Seconds"] = clock.Second;
                        data["Day"] = clock.Day; data["Month"] = clock.Month; data["Year"] = clock.Year;
                    }
                    if (cmd is is1Cmds.SetDeviceName or is1Cmds.SetIpSb or is1Cmds.SetIpAs or is1Cmds.SetTimeSettings)
                    {
                        // Each node is cloned because a JsonNode can belong to only one parent,
                        // and the request's node still sits in the logged request.
                        foreach (KeyValuePair<string, JsonNode?> pair in data) fields[pair.Key] = pair.Value?.DeepClone();
                    }
                    // Rebuilds the clock from the six parts the window sends; a missing part
                    // throws inside the callback.
                    if (cmd == is1Cmds.TimeSync) clock = new DateTime((int)data["Year"]!, (int)data["Month"]!, (int)data["Day"]!, (int)data["Hours"]!, (int)data["Minutes"]!, (int)data["Seconds"]!);
                }
                // Outside the lock because it only touches this reply's data.
                if (cmd == is1Cmds.GetFwVer) data["Firmware version"] = "Firmware V2.1.0-0003";
                if (cmd == is1Cmds.GetLogFile)
                {
                    // The port in the reply and the one handed to Responder.LogFile must match,
                    // and LogFile is called before the reply is returned.
                    data["Port"] = 9811;
                    Responder.LogFile(logFile, 9811);
                }
                // Only SetSwOptions is refused, with Result 1 and an error text; every other
                // command gets Result 0 and an empty error, which the licence test relies on.
                data["Result"] = cmd == is1Cmds.SetSwOptions ? 1 : 0;
                data["Error"] = cmd == is1Cmds.SetSwOptions ? "License key not accepted" : "";
                return new[] { Responder.Reply(request, "00002580772", data) };
            });
            // The first matching check wins, so " Blink: 0\n" must come before " Blink: ", which
            // would also match a zero; any other telegram gets the default answer at the end.
            plain = new(telegram =>
            {
                lock (telegrams) telegrams.Add(telegram);
                if (telegram.Contains(" Reboot\n")) return "Rebooting\n";
                if (telegram.Contains(" Get Process Versions\n")) return "Process versions\nmain: V1.0.25-0010\n";
                if (telegram.Contains(" Check Data_Exchange")) return $"Data_Exchange: {dataExchange}\n";
                if (telegram.Contains(" Reset Recovery Status\n")) return "Boot to Application Linux\n";
                if (telegram.Contains(" Blink: 0\n")) return "Blinking Disabled\n";
                if (telegram.Contains(" Blink: ")) return "Blinking Enabled. Timeout: 7500 ms\n";
                return "RAND: 123456\nDone\n";
            });
        }

        /// <summary>
        /// Opens the settings of the JSON station, built from its scan reply as the main window
        /// builds it.
        /// </summary>
        private ChangeSettingsWindow newStation()
        {
            // Deserialized from the same fields a scan returns; LocalIp is loopback so the window
            // talks to the local JSON fake.
            Is1Station station = JsonSerializer.Deserialize<Is1Station>(fields.ToJsonString())!;
            station.LocalIp = IPAddress.Loopback;
            // Run on a one-item list, as on a scan list, so the station gets its protocol set
            // before the window opens.
            new List<Is1Station> { station }.SetEthernetProtocol();
            return show(station);
        }

        /// <summary>
        /// Opens the settings of the plain-text station, built from its telegram, in this
        /// machine's subnet.
        /// </summary>
        private ChangeSettingsWindow oldStation(string swRev = "V1.0.25-0010", string protoNr = "6")
        {
            Is1Station station = new(ScanTests.telegram("000001002003004", "127.0.0.1", protoNr, swRev, "0"));
            // A single loopback interface with a /8 mask, marked as the same subnet, so the window
            // can reach the plain fake directly.
            station.IPAddressSubnetList = new() { new() { ipAddress = IPAddress.Loopback, subnetMask = IPAddress.Parse("255.0.0.0") } };
            station.SameSubnet = true;
            return show(station);
        }

        private ChangeSettingsWindow show(Is1Station station)
        {
            ChangeSettingsWindow form = new(station, new Point(500, 400), new List<IPAddress> { IPAddress.Parse("10.98.0.30") });
            // Recorded so Dispose closes the window even when an assertion fails first.
            windows.Add(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// Opens the tab as a user does; only the controls of the open tab can be clicked.
        /// </summary>
        private static void open(ChangeSettingsWindow form, string tab)
        {
            control<TabControl>(form, "tabs").SelectedTab = control<TabPage>(form, tab);
        }

        private List<JsonObject> sent(is1Cmds cmd)
        {
            // Returns the Data object of each logged request with this command, oldest first; the
            // lock keeps the callback from adding while the list is read.
            lock (fields) return requests.Where(x => x["Cmd"]!.GetValue<int>() == (int)cmd).Select(x => (JsonObject)x["Data"]!).ToList();
        }

        private int sent(string command)
        {
            // Counts by substring, so callers include the trailing newline to keep " Blink: 0\n"
            // apart from " Blink: 7500\n".
            lock (telegrams) return telegrams.Count(x => x.Contains(command));
        }

        private static string folder()
        {
            // A new folder under the temp path with a GUID name, so parallel tests never share
            // one; each test deletes it afterwards.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void InputChecksOfAnOldStationsWindow()
        {
            ChangeSettingsWindow form = oldStation();
            TextBox txtIpSb = control<TextBox>(form, "txtIpSb");
            Button btnSetIpSb = control<Button>(form, "btnSetIpSb");

            // An old station gets only the general and ipSb tabs.
            Assert.Equal(new[] { "general", "ipSb" }, control<TabControl>(form, "tabs").TabPages.Cast<TabPage>().Select(x => x.Name));

            txtIpSb.Text = "10.98.0.31";
            Assert.True(btnSetIpSb.Enabled);
            txtIpSb.Text = "10.98.0.256";
            Assert.False(btnSetIpSb.Enabled);
            txtIpSb.Text = "10.98.0.30";
            // Refused because it equals the address handed to the window in show.
            Assert.False(btnSetIpSb.Enabled);
            control<TextBox>(form, "txtGatewaySb").Text = "10.98.0.2";
            // Still refused because the address is unchanged, whatever the gateway.
            Assert.False(btnSetIpSb.Enabled);

            txtIpSb.Text = "10.98.0.31";
            TextBox txtSubnetSb = control<TextBox>(form, "txtSubnetSb");
            txtSubnetSb.Text = "255.255.254.0";
            Assert.True(btnSetIpSb.Enabled);
            // A mask whose one bits are not contiguous is refused.
            txtSubnetSb.Text = "255.0.255.0";
            Assert.False(btnSetIpSb.Enabled);

            TextBox txtDeviceName = control<TextBox>(form, "txtDeviceName");
            Button btnSetDeviceName = control<Button>(form, "btnSetDeviceName");
            txtDeviceName.Text = "pump-2";
            Assert.True(btnSetDeviceName.Enabled);
            // The space and the '!' make the name invalid.
            txtDeviceName.Text = "pump 2!";
            Assert.False(btnSetDeviceName.Enabled);
        }

        [Fact]
        public void DaylightSavingTextMustBeMonthWeekDay()
        {
            ChangeSettingsWindow form = newStation();
            TextBox txtDaySaveStart = control<TextBox>(form, "txtDaySaveStart");
            Button btnSetTimeSettings = control<Button>(form, "btnSetTimeSettings");

            txtDaySaveStart.Text = "3.5.0";
            Assert.True(btnSetTimeSettings.Enabled);
            // Each fails one part: month 13, week 6, weekday 7, and '-' instead of '.' as
            // separator.
            foreach (string text in new[] { "13.1.0", "3.6.0", "3.5.7", "3-5-0" })
            {
                txtDaySaveStart.Text = text;
                Assert.False(btnSetTimeSettings.Enabled, text);
            }
        }

        [Fact]
        public void RebootIsSentToANewAndAnOldStation()
        {
            List<string> messages = MessageBoxes.Closing(control<Button>(newStation(), "btnReboot").PerformClick);
            messages.AddRange(MessageBoxes.Closing(control<Button>(oldStation(), "btnReboot").PerformClick));

            // The JSON station gets exactly one Reboot with the flag true, and the plain one
            // exactly one Reboot telegram.
            Assert.True(Assert.Single(sent(is1Cmds.Reboot))["Reboot"]!.GetValue<bool>());
            Assert.Equal(1, sent(" Reboot\n"));
            // Only the first line of each message is compared.
            Assert.Equal(new[] { "ELNENEX+ is going to reboot now.", "ELNENEX+ is going to reboot now." }, messages.Select(x => x.Split('\n')[0]));
        }

        [Fact]
        public void LogFileOfANewStationIsSavedAsItsTarGz()
        {
            string path = folder();

            // Every folder dialog gets the new folder; the file is named after the station's
            // serial number.
            MessageBoxes.Closing(control<Button>(newStation(), "btnLogFile").PerformClick, dialog => MessageBoxes.Choose(dialog, path));

            Assert.Equal(logFile, File.ReadAllBytes(Path.Combine(path, "00002580772_log.tar.gz")));
            Directory.Delete(path, true);
        }

        /// <summary>
        /// Presses the button as a user does and waits until it is enabled again, when its job has
        /// ended; every folder dialog gets path.
        /// </summary>
        private static List<string> pressAndWait(Button button, string path)
        {
            return MessageBoxes.Closing(() =>
            {
                button.PerformClick();
                // Until reports whether the button came back within its wait; asserting it stops
                // the test instead of checking files that are not written yet.
                Assert.True(MessageBoxes.Until(() => button.Enabled));
            }, dialog => MessageBoxes.Choose(dialog, path));
        }

        [Fact]
        public void LogFilesOfOldStationsAreSavedFromTheirWebserverAndTheWindowStays()
        {
            using HttpListener webserver = new();
            // Old stations are fetched from their own address over HTTP, so the fake webserver
            // listens on loopback port 80.
            webserver.Prefixes.Add("http://127.0.0.1:80/");
            webserver.Start();
            Task.Run(() =>
            {
                while (webserver.IsListening)
                {
                    HttpListenerContext context = webserver.GetContext();
                    // A station takes its time, so a download that nobody waits for is not there yet.
                    Thread.Sleep(500);
                    string path = context.Request.Url.AbsolutePath;
                    // User_History.json gets a one-row data set; any other path answers "content
                    // of" plus the path, so each saved file shows which URL it came from.
                    byte[] body = Encoding.UTF8.GetBytes(path == "/User_History.json" ? "{\"data_set\":[{\"id\":1,\"event\":\"Station started\"}]}" : "content of " + path);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            string v25 = folder();
            string v22 = folder();
            // Version V1.0.25 yields log.tar.gz and V1.0.22 yields log0.txt and log2.txt; both
            // turn the history row into CSV, as in id 1 and "Station started" giving "1;Station
            // started".
            Dictionary<string, string> expected = new()
            {
                [Path.Combine(v25, "00002580772_log.tar.gz")] = "content of /log.tar.gz",
                [Path.Combine(v25, "00002580772_EventHistory.csv")] = "id;event\n1;Station started\n",
                [Path.Combine(v22, "00002580772_log0.txt")] = "content of /log0.txt",
                [Path.Combine(v22, "00002580772_log2.txt")] = "content of /log2.txt",
                [Path.Combine(v22, "00002580772_EventHistory.csv")] = "id;event\n1;Station started\n",
            };

            ChangeSettingsWindow form = oldStation();
            // A second old station with an older software version; its button is kept to press
            // again after the webserver stops.
            Button v22Button = control<Button>(oldStation("V1.0.22-0004"), "btnLogFile");
            pressAndWait(control<Button>(form, "btnLogFile"), v25);
            pressAndWait(v22Button, v22);

            // Carriage returns are removed, so the check holds whichever line ending the window
            // writes.
            Assert.All(expected, x => Assert.Equal(x.Value, File.ReadAllText(x.Key).Replace("\r", "")));
            Directory.Delete(v25, true);
            Directory.Delete(v22, true);

            // A station whose webserver does not answer: the window says so and stays.
            webserver.Stop();
            string none = folder();
            Assert.Contains(pressAndWait(v22Button, none), x => x.StartsWith("No valid response received!"));
            // No partial file may be left after a failed download.
            Assert.Empty(Directory.GetFiles(none));
            Directory.Delete(none);
        }

        [Fact]
        public void FirmwareVersionIsShownInATextWindow()
        {
            control<Button>(newStation(), "btnFwVersion").PerformClick();
            control<Button>(oldStation(), "btnFwVersion").PerformClick();

            // The text windows opened by the clicks are found through Application.OpenForms and
            // recorded so Dispose closes them.
            windows.AddRange(Application.OpenForms.OfType<TxtWindow>());
            Assert.Equal(new[] { "press-line-1: Firmware version", "pump: Firmware version" }, windows.OfType<TxtWindow>().Select(x => x.Text));
            // The old station's multi-line answer shows with \r\n in the text box.
            Assert.Equal(new[] { "Firmware V2.1.0-0003", "Process versions\r\nmain: V1.0.25-0010" }, windows.OfType<TxtWindow>().Select(x => control<TextBox>(x, "txtText").Text));
        }

        [Fact]
        public void FactoryResetAsksFirstThenResetsRebootsAndCloses()
        {
            ChangeSettingsWindow form = newStation();

            List<string> messages = MessageBoxes.Closing(control<Button>(form, "btnFactoryReset").PerformClick);

            // The question line of the first message is the confirmation shown before anything is
            // sent.
            Assert.EndsWith("Do you want to continue?", messages[0].Split('\n').First(x => x.EndsWith("?")));
            // Confirming sends FactoryReset with its flag, then one Reboot, and disposes the
            // window.
            Assert.True(Assert.Single(sent(is1Cmds.FactoryReset))["Factory Reset"]!.GetValue<bool>());
            Assert.Single(sent(is1Cmds.Reboot));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void StopSoftwareUpdateTellsAStationInUpdateModeToBootItsApplication()
        {
            // The old station is built with an empty version and protocol "0".
            List<string> messages = MessageBoxes.Closing(control<Button>(oldStation("", "0"), "btnStopSwupdate").PerformClick);

            Assert.Equal(1, sent(" Reset Recovery Status\n"));
            Assert.Contains(messages, x => x.StartsWith("Device will boot to Application Linux."));
        }

        [Fact]
        public void DeviceNameIsSetOnANewAndAnOldStation()
        {
            List<string> messages = new();
            foreach (ChangeSettingsWindow form in new[] { newStation(), oldStation() })
            {
                control<TextBox>(form, "txtDeviceName").Text = "pump-2";
                messages.AddRange(MessageBoxes.Closing(control<Button>(form, "btnSetDeviceName").PerformClick));
            }

            // The new station gets SetDeviceName and the old one a Set Device Name telegram; both
            // report success.
            Assert.Equal("pump-2", Assert.Single(sent(is1Cmds.SetDeviceName))["Device name"]!.GetValue<string>());
            Assert.Equal(1, sent(" Set Device Name: pump-2\n"));
            Assert.Equal(2, messages.Count(x => x.StartsWith("Device name changed successfully")));
        }

        [Fact]
        public void BlinkIsSentAgainWhileCheckedAndStoppedWhenUncheckedOrClosed()
        {
            ChangeSettingsWindow form = newStation();
            ChangeSettingsWindow old = oldStation();
            CheckBox chkBlink = control<CheckBox>(form, "chkBlink");
            chkBlink.Checked = true;
            control<CheckBox>(old, "chkBlink").Checked = true;

            // While checked, both windows resend blink: the JSON one with Blink time 15, the old
            // one with " Blink: 7500\n"; the wait is for two of each.
            Assert.True(MessageBoxes.Until(() => sent(is1Cmds.Blink).Count == 2 && sent(" Blink: 7500\n") == 2));
            chkBlink.Checked = false;
            old.Close();

            // Unchecking sends one JSON Blink with time 0, and closing the old window sends one "
            // Blink: 0\n".
            Assert.Equal(new[] { 15, 15, 0 }, sent(is1Cmds.Blink).Select(x => x["Blink time"]!.GetValue<int>()));
            Assert.Equal(1, sent(" Blink: 0\n"));
        }

        [Fact]
        public void IpSbOfANewStationIsSetAndReconnectedAndOfAnOldOneSetAndClosed()
        {
            ChangeSettingsWindow form = newStation();
            open(form, "ipSb");
            control<TextBox>(form, "txtIpSb").Text = "10.98.0.15";
            List<string> messages = MessageBoxes.Closing(control<Button>(form, "btnSetIpSb").PerformClick);

            Assert.Equal("10.98.0.15", Assert.Single(sent(is1Cmds.SetIpSb))["IP-SB address"]!.GetValue<string>());
            // The window scans again after setting, and the fake has stored the new address, so
            // that scan carries it.
            Assert.Contains(sent(is1Cmds.Scan), x => x["IP-SB address"]!.GetValue<string>() == "10.98.0.15");
            Assert.Equal("IP-SB address changed successfully.", Assert.Single(messages).Split('\n')[0]);

            ChangeSettingsWindow old = oldStation();
            open(old, "ipSb");
            control<TextBox>(old, "txtIpSb").Text = "10.98.0.25";
            MessageBoxes.Closing(control<Button>(old, "btnSetIpSb").PerformClick);

            // The old station gets one Change_IP telegram holding address, mask, gateway and DHCP,
            // and its window is disposed afterwards.
            Assert.Equal(1, sent(" Change_IP:\nIP-Addr Service:\t10.98.0.25\nNetMask:\t255.255.255.0\nDefault Gateway:\t10.98.0.1\nDHCP:\tDisabled\n"));
            Assert.True(old.IsDisposed);
        }

        [Fact]
        public void IpAsIsSetAfterItsChecks()
        {
            ChangeSettingsWindow form = newStation();
            open(form, "ipAs");
            TextBox txtIpAs = control<TextBox>(form, "txtIpAs");
            Button btnSetIpAs = control<Button>(form, "btnSetIpAs");

            txtIpAs.Text = "127.0.0.1";
            Assert.False(btnSetIpAs.Enabled);
            txtIpAs.Text = "10.98.0.30";
            Assert.False(btnSetIpAs.Enabled);
            txtIpAs.Text = "10.98.0.150";
            Assert.True(btnSetIpAs.Enabled);
            List<string> messages = MessageBoxes.Closing(btnSetIpAs.PerformClick);

            Assert.Equal("10.98.0.150", Assert.Single(sent(is1Cmds.SetIpAs))["IP-AS address"]!.GetValue<string>());
            Assert.Equal("IP-AS address changed successfully", Assert.Single(messages).Split('\n')[0]);
        }

        [Fact]
        public void MacAddressesTabShowsTheStationsAddresses()
        {
            ChangeSettingsWindow form = newStation();
            open(form, "macs");

            // Each label shows the matching MAC field of the scan, in AS, SB, port 1, port 2,
            // debug order.
            Assert.Equal(new[] { "00:1B:2C:10:00:01", "00:1B:2C:10:00:02", "00:1B:2C:10:00:03", "00:1B:2C:10:00:04", "00:1B:2C:10:00:05" },
                new[] { "lblMacAs", "lblMacSb", "lblMacP1", "lblMacP2", "lblMacDbg" }.Select(x => control<Label>(form, x).Text));
        }

        [Fact]
        public void LicenceKeyIsSentOnlyWhenTheFilesSerialIsTheBackplanes()
        {
            ChangeSettingsWindow form = newStation();
            open(form, "swOptions");
            string file = Path.GetTempFileName();
            // SERIAL equals the backplane serial in fields, so KEY is sent; the fake refuses every
            // licence, and the refusal text is shown.
            File.WriteAllText(file, "# licence\nSERIAL=BP000101\nKEY=KEY-1234\n");
            List<string> messages = MessageBoxes.Closing(control<Button>(form, "btnAddLicense").PerformClick, dialog => MessageBoxes.Choose(dialog, file));

            Assert.Equal("KEY-1234", Assert.Single(sent(is1Cmds.SetSwOptions))["License File"]!.GetValue<string>());
            Assert.StartsWith("Activating license failed!\nLicense key not accepted", Assert.Single(messages));

            File.WriteAllText(file, "SERIAL=BP000999\nKEY=KEY-1234\n");
            // A serial that differs from the backplane's is refused by the window, so no second
            // SetSwOptions is sent.
            messages = MessageBoxes.Closing(control<Button>(form, "btnAddLicense").PerformClick, dialog => MessageBoxes.Choose(dialog, file));
            File.Delete(file);

            Assert.Single(sent(is1Cmds.SetSwOptions));
            Assert.StartsWith("License file does not match socket serial number!", Assert.Single(messages));
        }

        [Fact]
        public void TimeSettingsAreSetThePcTimeSyncedAndBothKeptThroughARefresh()
        {
            ChangeSettingsWindow form = newStation();
            open(form, "timeSync");
            ComboBox cmbTimeZone = control<ComboBox>(form, "cmbTimeZone");
            TextBox txtDaySaveStart = control<TextBox>(form, "txtDaySaveStart");
            TextBox txtNtpIp1 = control<TextBox>(form, "txtNtpIp1");
            Button btnSetTimeSettings = control<Button>(form, "btnSetTimeSettings");

            txtNtpIp1.Text = "10.98.0.256";
            Assert.False(btnSetTimeSettings.Enabled);
            txtNtpIp1.Text = "10.98.0.1";
            // Time zone index 24 is sent as 25, one more than the selected index.
            cmbTimeZone.SelectedIndex = 24;
            txtDaySaveStart.Text = "3.4.0";
            List<string> messages = MessageBoxes.Closing(btnSetTimeSettings.PerformClick);
            messages.AddRange(MessageBoxes.Closing(control<Button>(form, "btnPcTimeSync").PerformClick));

            JsonObject set = Assert.Single(sent(is1Cmds.SetTimeSettings));
            Assert.Equal(new object[] { "10.98.0.1", 25, "3.4.0" }, new object[] { set["NTP server 1 IP address"]!.GetValue<string>(), set["Time zone"]!.GetValue<int>(), set["Daylight Saving Time Start"]!.GetValue<string>() });
            // PC sync sends the PC's current date; the fake's clock takes it.
            Assert.Equal(DateTime.Today.Year, Assert.Single(sent(is1Cmds.TimeSync))["Year"]!.GetValue<int>());
            Assert.Equal(new[] { "Time settings changed successfully", "PC time synced successfully" }, messages.Select(x => x.Split('\n')[0]));

            // Waits until a refresh scan shows the synced date, then checks that the refresh kept
            // the user's time zone and daylight saving text.
            Assert.True(MessageBoxes.Until(() => control<Label>(form, "lblDate").Text == DateTime.Today.ToString("dd.MM.yyyy")));
            open(form, "general");
            Assert.Equal(new object[] { 24, "3.4.0" }, new object[] { cmbTimeZone.SelectedIndex, txtDaySaveStart.Text });
        }

        [Fact]
        public void RefreshShowsTheStationsLicencesAndTime()
        {
            ChangeSettingsWindow form = newStation();
            // Changed after the window opened, so only a later scan can show these values.
            lock (fields)
            {
                fields["Codesys License"] = "licensed";
                fields["Codesys Status"] = "Running";
                fields["NTP static enable"] = true;
                fields["NTP auto enable"] = true;
                fields["Time Sync with PC enable"] = true;
            }

            Assert.True(MessageBoxes.Until(() => control<Label>(form, "lblCodesysLicense").Text == "licensed"));
            // Reads the window's private station object to check the flags the scan set.
            Is1Station station = control<Is1Station>(form, "_is1Station");
            Assert.True(station.NtpAuto && station.TimeSyncPc);
            Assert.Equal(new[] { "Running", "05.03.2024", "09:07:03" }, new[] { "lblCodesysStatus", "lblDate", "lblTime" }.Select(x => control<Label>(form, x).Text));
            // With time sync from the PC enabled on the station, the PC sync button is disabled.
            Assert.False(control<Button>(form, "btnPcTimeSync").Enabled);
        }

        [Fact]
        public void OldStationsDataExchangeIsCheckedWhenTheIpSbTabOpens()
        {
            ChangeSettingsWindow form = oldStation();
            Button btnSetIpSb = control<Button>(form, "btnSetIpSb");

            // Set before opening the tab, because the window asks each time the ipSb tab opens.
            dataExchange = "Enabled";
            open(form, "ipSb");
            Assert.False(btnSetIpSb.Enabled);
            // With data exchange enabled, the set button is off and the explaining label shows.
            Assert.True(control<Label>(form, "lblNoIpSbChange").Visible);

            open(form, "general");
            dataExchange = "Disabled";
            open(form, "ipSb");
            Assert.True(btnSetIpSb.Enabled);
            // Two openings of the tab produced two checks.
            Assert.Equal(2, sent(" Check Data_Exchange\n"));
        }

        public void Dispose()
        {
            // Closes every recorded window before stopping both fakes.
            windows.ForEach(x => x.Dispose());
            json.Dispose();
            plain.Dispose();
        }
    }
}
