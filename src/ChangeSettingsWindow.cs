/*
 * Builds a settings dialog for one station object. The constructor restores the saved window size,
 * fills every control from the station through updateData, arranges the controls and removes the
 * tabs the station cannot use. Each action button packs form values into a small JSON struct and
 * sends it with sendCommand when the station's New flag is set, or sends a text command through
 * sendCommandOld otherwise; the JSON replies count as success when Result is 0. TextChanged
 * handlers check addresses, masks and daylight-saving rules, and the can-set checks decide whether
 * each set button is enabled. A three-second timer re-reads the station on a pool thread, a
 * one-shot five-second timer keeps the LEDs blinking, and closing the form saves its size and
 * stops any blinking.
 */
using IniParser;
using IniParser.Model;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace TaltaVo
{
    internal partial class ChangeSettingsWindow : Form
    {
        /// <summary>
        /// The one station object the dialog edits. tabs_Selected and btnSetIpSb_Click write fields
        /// back into it, and updateData reads it again on every tab change.
        /// </summary>
        private readonly Is1Station _is1Station;
        /// <summary>
        /// Address list passed in by the caller. The IP text-change checks and
        /// canSetIpSb/canSetIpAs pass each entered address to its IsIpAvailable check.
        /// </summary>
        private List<IPAddress> _ips;
        private System.Timers.Timer blinkTimer;
        /// <summary>
        /// One options object shared by every serialize and deserialize call in the form, so each
        /// request and reply struct is handled with the same settings.
        /// </summary>
        private JsonSerializerOptions options;
        /// <summary>
        /// Counts refresh failures in a row. A successful refresh resets it to 0, and the third
        /// failure in a row stops the refresh timer.
        /// </summary>
        private int errCounterRefresh = 0;
        /// <summary>
        /// Daylight-saving rule "m.w.d": month 1 to 12, week 1 to 5, weekday 0 to 6. "3.4.0" and
        /// "10.4.0" match. "13.1.0" fails, and so does "03.4.0", because a leading zero is not
        /// accepted.
        /// </summary>
        private static readonly Regex dayFormat = new Regex("^([1-9]|10|11|12)\\.([1-5])\\.([0-6])$");

        /// <summary>
        /// The order matters here: designer controls first, then the saved size and position, then
        /// the station fields and data, then layout, which reads the filled controls, and last the
        /// removal of tabs the station cannot use.
        /// </summary>
        public ChangeSettingsWindow(Is1Station is1Station, Point location, List<IPAddress> ips)
        {
            InitializeComponent();

            // The stored width and height are read with the designer size as the fallback.
            // ChangeSettingsWindow_FormClosing writes them back under the same keys.
            Width = (int)RegEdit.Read("ChangeSettingsWindow Width", Width);
            Height = (int)RegEdit.Read("ChangeSettingsWindow Height", Height);
            this.setCenter(location);

            _is1Station = is1Station;
            _ips = ips;
            // The title bar carries the station name as it was when the form opened. Later name
            // changes do not update it.
            Text = "Selected ELNENEX+: " + _is1Station.Name;

            // The controls are filled before the layout code runs, so auto-sized labels such as
            // the MAC and license labels already have the size of their real text when the layout
            // steps below run.
            updateData();

            // A MaximumSize height of 0 leaves the height unlimited. The width limit of the form
            // width minus 15 makes the auto-sized warning wrap onto more lines instead of widening
            // the form.
            lblSecurity.MaximumSize = new Size(this.Width - 15, 0);
            lblSecurity.setBottomToBorder(this);

            // The name box takes the button's width so that the box and the button below it line
            // up as one column.
            txtDeviceName.Width = btnSetDeviceName.Width;
            txtDeviceName.setLeftWithHorizontalSpacing(lblDeviceNameHeader);
            btnSetDeviceName.setLeftWithHorizontalSpacing(lblDeviceNameHeader);
            btnSetDeviceName.setTopWithVerticalSpacing(txtDeviceName);
            lblWrongName.alignVerticalWithHorizontalSpacing(txtDeviceName);

            // The six action buttons of the General tab are listed in display order. They are
            // sized alike and stacked, and the red notes are then placed beside the buttons they
            // explain.
            List<Control> generalButtons = new List<Control>();
            generalButtons.Add(btnReboot);
            generalButtons.Add(btnLogFile);
            generalButtons.Add(btnFwVersion);
            generalButtons.Add(btnWebserver);
            generalButtons.Add(btnFactoryReset);
            generalButtons.Add(btnStopSwupdate);
            generalButtons.setMatchingSize();
            generalButtons.columnWithSpacing();
            lblNoReboot.alignVerticalWithHorizontalSpacing(btnReboot);
            lblWebserverNotAccessible.alignVerticalWithHorizontalSpacing(btnWebserver);
            lblFactoryReset.alignVerticalWithHorizontalSpacing(btnFactoryReset);

            // The IP-SB tab is laid out as two lists with the same row order: headers on the left
            // and inputs on the right. Row i of the inputs is lined up with header i.
            List<Control> DhcpSbHeaders = new List<Control>();
            List<Control> DhcpSbInputs = new List<Control>();
            DhcpSbHeaders.Add(lblIpSbHeader);
            DhcpSbHeaders.Add(lblSubnetSbHeader);
            DhcpSbHeaders.Add(lblGatewaySbHeader);
            DhcpSbHeaders.Add(lblDhcpSbHeader);
            DhcpSbInputs.Add(txtIpSb);
            DhcpSbInputs.Add(txtSubnetSb);
            DhcpSbInputs.Add(txtGatewaySb);
            DhcpSbInputs.Add(cmbDhcpSb);
            // Each input gets at least the set button's width before the columns are stacked, so
            // the stacking uses the final widths.
            DhcpSbInputs.setMinimumSize(new Size(btnSetIpSb.Width, 0));
            DhcpSbHeaders.columnWithSpacing();
            DhcpSbInputs.columnWithSpacing();
            DhcpSbInputs.align(DhcpSbHeaders);
            // The extra font-height gap keeps the set button apart from the DHCP row above it.
            btnSetIpSb.setTopWithVerticalSpacing(cmbDhcpSb, DefaultFont.Height);
            lblIpSbNotValid.alignVerticalWithHorizontalSpacing(txtIpSb);
            lblSubnetSbNotValid.alignVerticalWithHorizontalSpacing(txtSubnetSb);
            lblGatewaySbNotValid.alignVerticalWithHorizontalSpacing(txtGatewaySb);
            lblNoIpSbChange.setTopWithVerticalSpacing(btnSetIpSb);
            // The state warning is stacked under the data-exchange warning, so both can be shown
            // at once without overlapping.
            lblNoState.setTopWithVerticalSpacing(lblNoIpSbChange);

            // The IP-AS tab repeats the IP-SB layout with its own controls, so both address tabs
            // look the same.
            List<Control> DhcpAsHeaders = new List<Control>();
            List<Control> DhcpAsInputs = new List<Control>();
            DhcpAsHeaders.Add(lblIpAsHeader);
            DhcpAsHeaders.Add(lblSubnetAsHeader);
            DhcpAsHeaders.Add(lblGatewayAsHeader);
            DhcpAsHeaders.Add(lblDhcpAsHeader);
            DhcpAsInputs.Add(txtIpAs);
            DhcpAsInputs.Add(txtSubnetAs);
            DhcpAsInputs.Add(txtGatewayAs);
            DhcpAsInputs.Add(cmbDhcpAs);
            DhcpAsInputs.setMinimumSize(new Size(btnSetIpAs.Width, 0));
            DhcpAsHeaders.columnWithSpacing();
            DhcpAsInputs.columnWithSpacing();
            DhcpAsInputs.align(DhcpAsHeaders);
            btnSetIpAs.setTopWithVerticalSpacing(cmbDhcpAs, DefaultFont.Height);
            lblIpAsNotValid.alignVerticalWithHorizontalSpacing(txtIpAs);
            lblSubnetAsNotValid.alignVerticalWithHorizontalSpacing(txtSubnetAs);
            lblGatewayAsNotValid.alignVerticalWithHorizontalSpacing(txtGatewayAs);
            lblNoIpAsChange.setTopWithVerticalSpacing(btnSetIpAs);
            
            // The MAC tab holds five header/value pairs in the same order in both lists.
            List<Control> macHeaders = new List<Control>();
            List<Control> macLabels = new List<Control>();
            macHeaders.Add(lblMacAsHeader);
            macHeaders.Add(lblMacSbHeader);
            macHeaders.Add(lblMacP1Header);
            macHeaders.Add(lblMacP2Header);
            macHeaders.Add(lblMacDbgHeader);
            macLabels.Add(lblMacAs);
            macLabels.Add(lblMacSb);
            macLabels.Add(lblMacP1);
            macLabels.Add(lblMacP2);
            macLabels.Add(lblMacDbg);
            // Unlike the IP tabs, the value labels are aligned to the headers before either list
            // is stacked into a column.
            macLabels.alignWithHorizontalSpacing(macHeaders);
            macHeaders.columnWithSpacing();
            macLabels.columnWithSpacing();

            // The software options tab is three columns in a chain: license labels align to the
            // headers, and status labels align to the license labels.
            List<Control> swOptionHeaders = new List<Control>();
            List<Control> swOptionLicenses = new List<Control>();
            List<Control> swOptionStates = new List<Control>();
            swOptionHeaders.Add(lblCodesysHeader);
            swOptionHeaders.Add(lblEcoRtHeader);
            swOptionHeaders.Add(lblOpcUaHeader);
            swOptionLicenses.Add(lblCodesysLicense);
            swOptionLicenses.Add(lblEcoRtLicense);
            swOptionLicenses.Add(lblOpcUaLicense);
            swOptionStates.Add(lblCodesysStatus);
            swOptionStates.Add(lblEcoRtStatus);
            swOptionStates.Add(lblOpcUaStatus);
            swOptionLicenses.alignWithHorizontalSpacing(swOptionHeaders);
            swOptionStates.alignWithHorizontalSpacing(swOptionLicenses);
            swOptionHeaders.columnWithSpacing();
            swOptionLicenses.columnWithSpacing();
            swOptionStates.columnWithSpacing();
            btnAddLicense.setTopWithVerticalSpacing(lblOpcUaHeader, DefaultFont.Height);

            // The time tab has seven rows: four NTP servers, time zone, daylight-saving start and
            // daylight-saving end. Each row has a header, an input and an error label.
            List<Control> ntpHeaders = new List<Control>();
            List<Control> ntpInputs = new List<Control>();
            List<Control> ntpNotValidLabel = new List<Control>();
            List<Control> dateHeaders = new List<Control>();
            List<Control> dateLabels = new List<Control>();
            ntpHeaders.Add(lblNtp1);
            ntpHeaders.Add(lblNtp2);
            ntpHeaders.Add(lblNtp3);
            ntpHeaders.Add(lblNtp4);
            ntpHeaders.Add(lblTimeZone);
            ntpHeaders.Add(lblDaylightStart);
            ntpHeaders.Add(lblDaylightEnd);
            ntpInputs.Add(txtNtpIp1);
            ntpInputs.Add(txtNtpIp2);
            ntpInputs.Add(txtNtpIp3);
            ntpInputs.Add(txtNtpIp4);
            ntpInputs.Add(cmbTimeZone);
            ntpInputs.Add(txtDaySaveStart);
            ntpInputs.Add(txtDaySaveEnd);
            ntpNotValidLabel.Add(lblNtp1NotValid);
            ntpNotValidLabel.Add(lblNtp2NotValid);
            ntpNotValidLabel.Add(lblNtp3NotValid);
            ntpNotValidLabel.Add(lblNtp4NotValid);
            // The hidden placeholder fills the time-zone row of the error list, so the list keeps
            // seven entries that match ntpInputs row for row when the two are aligned.
            ntpNotValidLabel.Add(lblPlaceholder);
            ntpNotValidLabel.Add(lblDaySaveStartNotValid);
            ntpNotValidLabel.Add(lblDaySaveEndNotValid);
            dateHeaders.Add(lblDateHeader);
            dateHeaders.Add(lblDate);
            dateHeaders.Add(lblTimeHeader);
            dateHeaders.Add(lblTime);
            // Date and time labels are laid out as one row across the top. The NTP check box and
            // the first server field are stacked below it.
            dateHeaders.rowWithSpacing();
            chkNtpStatic.setTopWithVerticalSpacing(lblDateHeader);
            txtNtpIp1.setTopWithVerticalSpacing(chkNtpStatic);
            ntpInputs.setMinimumSize(new Size(btnPcTimeSync.Width, 0));
            ntpHeaders.columnWithSpacing();
            ntpInputs.columnWithSpacing();
            ntpNotValidLabel.columnWithSpacing();
            ntpInputs.align(ntpHeaders);
            ntpNotValidLabel.align(ntpInputs);
            btnSetTimeSettings.setTopWithVerticalSpacing(txtDaySaveEnd, DefaultFont.Height);
            btnPcTimeSync.setTopWithVerticalSpacing(txtDaySaveEnd, DefaultFont.Height);
            btnPcTimeSync.setLeftWithHorizontalSpacing(btnSetTimeSettings, DefaultFont.Height);

            // The tab control must reach two font heights below the lower of the two bottom-most
            // buttons. For example, if that bottom is 266 and the font height is 15, the minimum
            // height is 296.
            tabs.MinimumSize = new Size(0, Math.Max(btnStopSwupdate.Bottom, btnPcTimeSync.Bottom) + 2 * DefaultFont.Height);
            // The minimum width comes from the right edge of the IP-SB gateway error label. The
            // minimum height adds the security text and four font heights below the lowest button,
            // turned into a whole-window size.
            MinimumSize = SizeFromClientSize(new Size(lblGatewaySbNotValid.Right, Math.Max(btnStopSwupdate.Bottom, btnPcTimeSync.Bottom) + lblSecurity.Height + 4 * DefaultFont.Height));

            // Stations without the New flag keep only the General and IP-SB tabs and have no
            // factory reset. The other four tabs are removed from the control.
            if (!_is1Station.New)
            {
                btnFactoryReset.Visible = false;
                tabs.TabPages.Remove(ipAs);
                tabs.TabPages.Remove(macs);
                tabs.TabPages.Remove(swOptions);
                tabs.TabPages.Remove(timeSync);
                // During a software update the old station cannot be renamed, blinked or asked for
                // log files. Only the stop button is added.
                if (_is1Station.SwUpdate)
                {
                    btnSetDeviceName.Visible = false;
                    txtDeviceName.ReadOnly = true;
                    lblWrongName.Visible = false;
                    chkBlink.Visible = false;
                    btnLogFile.Visible = false;
                    btnStopSwupdate.Visible = true;
                }
            }
            else if (!_is1Station.EthernetProtocol)
            {
                // A New station without EthernetProtocol loses only the IP-AS tab. Everything else
                // stays.
                tabs.TabPages.Remove(ipAs);
            }

            // IncludeFields lets public fields as well as properties be read and written. The
            // structs below use only properties.
            options = new JsonSerializerOptions()
            {
                IncludeFields = true,
            };

            // AutoReset is off, so the timer fires once per arming. BlinkTimer_Elapsed re-enables
            // it after each successful re-send, and unchecking the box or closing the form disarms
            // it. It runs on this form's thread, as it touches the check box and shows messages.
            double blinkdelay = 5; //s
            blinkTimer = new System.Timers.Timer(blinkdelay * 1000);
            blinkTimer.Elapsed += BlinkTimer_Elapsed;
            blinkTimer.AutoReset = false;
            blinkTimer.SynchronizingObject = this;
        }

        /// <summary>
        /// Fill form with data from ELNENEX+ device object
        /// </summary>
        private void updateData()
        {
            // Writing the name can raise txtDeviceName_TextChanged, so the PROFINET block follows
            // it. That way its read-only state and message are what remain. Nothing in this method
            // undoes that block.
            txtDeviceName.Text = _is1Station.Name;
            if (_is1Station.Protocol == "PROFINET")
            {
                txtDeviceName.ReadOnly = true;
                btnSetDeviceName.Enabled = false;
                lblWrongName.Text = "Device name change is not allowed in PROFINET";
                lblWrongName.Visible = true;
            }
            // Reboot is blocked only when the station is both in data exchange and active. Either
            // flag alone still allows a reboot.
            if (_is1Station.DataExchange && _is1Station.Active)
            {
                btnReboot.Enabled = false;
                lblNoReboot.Visible = true;
            }
            else
            {
                btnReboot.Enabled = true;
                lblNoReboot.Visible = false;
            }
            // The webserver button works only when the station is in the same subnet. Otherwise
            // the red note explains why it is off.
            if (_is1Station.SameSubnet)
            {
                btnWebserver.Enabled = true;
                lblWebserverNotAccessible.Visible = false;
            }
            else
            {
                btnWebserver.Enabled = false;
                lblWebserverNotAccessible.Visible = true;
            }
            // Factory reset has three cases: not New gives an off button with no note; New with no
            // data exchange and no redundancy gives an on button; any other New station gives an
            // off button with the note.
            if (!_is1Station.New)
            {
                btnFactoryReset.Enabled = false;
                lblFactoryReset.Visible = false;
            }
            else if (!_is1Station.DataExchange && !_is1Station.IsRedundant)
            {
                btnFactoryReset.Enabled = true;
                lblFactoryReset.Visible = false;
            }
            else
            {
                btnFactoryReset.Enabled = false;
                lblFactoryReset.Visible = true;
            }
            // Writing these boxes raises their TextChanged checks. Each check sets its error label
            // and the set button from the new text.
            txtIpSb.Text = _is1Station.IpAddrSb;
            txtSubnetSb.Text = _is1Station.SubNetMaskSb;
            txtGatewaySb.Text = _is1Station.GatewaySb;
            // With a drop-down list, setting Text selects the matching item and raises
            // cmbDhcpSb_SelectedIndexChanged. That handler enables or disables the three address
            // boxes.
            cmbDhcpSb.Text = _is1Station.DhcpSb;
            // This block runs after the fields are filled. Its Enabled value for the set button is
            // therefore the one left when updateData returns.
            if (_is1Station.DataExchange && _is1Station.Active)
            {
                btnSetIpSb.Enabled = false;
                lblNoIpSbChange.Visible = true;
            }
            else
            {
                btnSetIpSb.Enabled = true;
                lblNoIpSbChange.Visible = false;
            }
            // The IP-AS fields follow the same fill-then-override order as the IP-SB fields above.
            txtIpAs.Text = _is1Station.IpAddrAs;
            txtSubnetAs.Text = _is1Station.SubNetMaskAs;
            txtGatewayAs.Text = _is1Station.GatewayAs;
            cmbDhcpAs.Text = _is1Station.DhcpAs;
            if (_is1Station.DataExchange && _is1Station.Active)
            {
                btnSetIpAs.Enabled = false;
                lblNoIpAsChange.Visible = true;
            }
            else
            {
                btnSetIpAs.Enabled = true;
                lblNoIpAsChange.Visible = false;
            }
            // MAC, license and status labels are plain copies of the station strings. refresh
            // later rewrites only the license, status, date and time labels.
            lblMacAs.Text = _is1Station.MacAs;
            lblMacSb.Text = _is1Station.MacSb;
            lblMacP1.Text = _is1Station.MacP1;
            lblMacP2.Text = _is1Station.MacP2;
            lblMacDbg.Text = _is1Station.MacDbg;
            lblCodesysLicense.Text = _is1Station.CodesysLicensed;
            lblCodesysStatus.Text = _is1Station.CodesysStatus;
            lblEcoRtLicense.Text = _is1Station.EcoRtLicensed;
            lblEcoRtStatus.Text = _is1Station.EcoRtStatus;
            lblOpcUaLicense.Text = _is1Station.OpcUaLicensed;
            lblOpcUaStatus.Text = _is1Station.OpcUaStatus;
            // Setting Checked raises chkNtpStatic_CheckedChanged when the value changes. The block
            // at the end of this method sets the same four Enabled states either way.
            chkNtpStatic.Checked = _is1Station.NtpStatic;
            txtNtpIp1.Text = _is1Station.NtpIpServer1;
            txtNtpIp2.Text = _is1Station.NtpIpServer2;
            txtNtpIp3.Text = _is1Station.NtpIpServer3;
            txtNtpIp4.Text = _is1Station.NtpIpServer4;
            // Station time zones are numbered from 1 in list order. For example, 1 selects
            // "UTC+14:00", 23 selects "UTC" (index 22) and 37 selects "UTC-12:00". A value of 0
            // gives index -1, which clears the selection.
            cmbTimeZone.SelectedIndex = _is1Station.TimeZone - 1;
            txtDaySaveStart.Text = _is1Station.DaySaveTimeStart;
            txtDaySaveEnd.Text = _is1Station.DaySaveTimeEnd;
            // D2 and D4 pad each part with zeros, so 9 hours, 5 minutes and 0 seconds show as
            // "09:05:00" in the line below. The date uses the same day.month.year padding.
            lblDate.Text = $"{this._is1Station.Day:D2}.{this._is1Station.Month:D2}.{this._is1Station.Year:D4}";
            lblTime.Text = $"{this._is1Station.Hours:D2}:{this._is1Station.Minutes:D2}:{this._is1Station.Seconds:D2}";
            // PC time sync is offered only when the station itself is not set to static NTP. The
            // check box on the form does not affect this.
            if (_is1Station.NtpStatic)
            {
                btnPcTimeSync.Enabled = false;
            }
            else
            {
                btnPcTimeSync.Enabled = true;
            }
            if (chkNtpStatic.Checked)
            {
                txtNtpIp1.Enabled = true;
                txtNtpIp2.Enabled = true;
                txtNtpIp3.Enabled = true;
                txtNtpIp4.Enabled = true;
            }
            else
            {
                txtNtpIp1.Enabled = false;
                txtNtpIp2.Enabled = false;
                txtNtpIp3.Enabled = false;
                txtNtpIp4.Enabled = false;
            }
        }
        
        #region MainView

        /// <summary>
        /// The button is disabled while the blocking command runs and enabled again at the end,
        /// whatever the outcome.
        /// </summary>
        private void btnReboot_Click(object sender, EventArgs e)
        {
            btnReboot.Enabled = false;
            // New stations get a JSON reboot request and must answer with Result 0. A reply that
            // cannot be deserialized ends in the catch below.
            if (_is1Station.New)
            {
                RebootStruct rebootStruct = new RebootStruct()
                {
                    reboot = true,
                    result = 1,
                    error = "",
                };
                JsonElement data = JsonSerializer.SerializeToElement(rebootStruct, options);
                JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.Reboot, data);
                try
                {
                    rebootStruct = JsonSerializer.Deserialize<RebootStruct>(result, options);
                    if (rebootStruct.result == 0)
                    {
                        Constants.Message("ELNENEX+ is going to reboot now.");
                        // Refreshing stops once the reboot is confirmed, so the timer does not
                        // keep querying a station that is going down.
                        refreshTimer.Enabled = false;
                    }
                    else
                    {
                        Constants.Error("Error during operation:\n" + rebootStruct.error);
                    }
                }
                catch (Exception)
                {
                    Constants.Error("No valid response received!\nPlease try again!");
                }
            }
            else if (_is1Station.sendCommandOld("Reboot\n", "Rebooting").IsNotNullOrEmpty())
            {
                // For old stations a non-empty reply to the text command counts as success.
                Constants.Message("ELNENEX+ is going to reboot now.");
                refreshTimer.Enabled = false;
            }
            else
            {
                Constants.Error("Rebooting failed!");
            }
            btnReboot.Enabled = true;
        }

        /// <summary>
        /// async void, so the awaited webserver paths give the UI thread back while they wait. The
        /// new-protocol path blocks it on Wait instead.
        /// </summary>
        private async void btnLogFile_Click(object sender, EventArgs e)
        {
            btnLogFile.Enabled = false;
            // Refreshing is paused for the whole transfer and started again at the end of the
            // method on every path, including a cancelled folder dialog.
            refreshTimer.Stop();
            // An old station outside the device's subnet is refused before any folder is asked
            // for.
            if (!_is1Station.SameSubnet && !_is1Station.New)
            {
                Constants.Message("This function is not supported on this ELNENEX+.\nPlease consider a software update for full functionality.");
            }
            else
            {
                // The files are written into the chosen folder, which is then opened in the shell.
                // Cancelling the dialog skips everything down to the timer restart.
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Three sources are tried in this order: the JSON command for New stations,
                    // then the webserver tarball, then the webserver text logs, each chosen by the
                    // station's SwVersion string.
                    if (_is1Station.New)
                    {
                        StatusWindow statusWindow = new StatusWindow("Log file transfer started.\nPlease wait until the process is finished.", this.getCenter());

                        try
                        {
                            // The log bytes arrive through requestLogFile's out parameter after
                            // the station reports the port in its reply.
                            List<byte> logfile = new List<byte>();
                            LogFileStruct logFileStruct = new LogFileStruct
                            {
                                result = 1,
                                error = "",
                                port = 0,
                            };
                            JsonElement getLogFileData = JsonSerializer.SerializeToElement(logFileStruct, options);
                            JsonElement getLogFileResult = _is1Station.sendCommand(Constants.is1Cmds.GetLogFile, getLogFileData);
                            logFileStruct = JsonSerializer.Deserialize<LogFileStruct>(getLogFileResult, options);
                            // Only Result 0 carries a usable port. Any other result shows the
                            // station's error text and writes nothing.
                            if (logFileStruct.result == 0)
                            {
                                statusWindow.Show();
                                // The UI thread waits here for the pool task, so the form does not
                                // respond until the transfer ends.
                                Task.Run(() => _is1Station.requestLogFile(out logfile, logFileStruct.port)).Wait();
                                // The file is named after the CPU serial number. For a serial "A1"
                                // the file is "<folder>/A1_log.tar.gz".
                                File.WriteAllBytes(folderBrowserDialog.SelectedPath + "/" + _is1Station.CpuSerialNumber + "_log.tar.gz", logfile.ToArray());
                                statusWindow.Close();
                                ProcessStartInfo startInfo = new ProcessStartInfo
                                {
                                    FileName = folderBrowserDialog.SelectedPath,
                                    UseShellExecute = true
                                };
                                Process.Start(startInfo);
                            }
                            else
                            {
                                Constants.Error("Error during operation:\n" + logFileStruct.error);
                            }
                        }
                        catch (Exception ex)
                        {
                            statusWindow.Close();
                            Constants.Error("No valid response received!\nPlease try again!\n" + ex.Message);
                        }
                    }
                    else if (_is1Station.SameSubnet && _is1Station.SwVersion.CompareTo("V1.0.25-0008") >= 0)
                    {
                        // This branch is for old stations in the same subnet whose version string
                        // compares at or above the higher threshold. It is checked first because
                        // any version text that passes it would also pass the lower threshold
                        // below.
                        StatusWindow statusWindow = new StatusWindow("Log file transfer started.\nPlease wait until the process is finished.", this.getCenter());
                        statusWindow.Show();
                        await getLogFileWebserver(folderBrowserDialog.SelectedPath);
                        await getEventHistory(folderBrowserDialog.SelectedPath);
                        statusWindow.Close();
                        ProcessStartInfo startInfo = new ProcessStartInfo
                        {
                            FileName = folderBrowserDialog.SelectedPath,
                            UseShellExecute = true
                        };
                        try
                        {
                            Process.Start(startInfo);
                        }
                        catch (Exception)
                        {
                            Constants.Error("Error occured while opening folder!");
                        }
                    }
                    else if (_is1Station.SameSubnet && _is1Station.SwVersion.CompareTo("V1.0.22-0001") >= 0)
                    {
                        // The middle version range uses three plain text logs instead of the
                        // tarball, and shows no status window while they download.
                        await getLogFileWebserverV22(folderBrowserDialog.SelectedPath);
                        await getEventHistory(folderBrowserDialog.SelectedPath);
                        ProcessStartInfo startInfo = new ProcessStartInfo
                        {
                            FileName = folderBrowserDialog.SelectedPath,
                            UseShellExecute = true
                        };
                        try
                        {
                            Process.Start(startInfo);
                        }
                        catch (Exception)
                        {
                            Constants.Error("Error occured while opening folder!");
                        }
                    }
                    else
                    {
                        // Old stations in the same subnet whose version string is below both
                        // thresholds get only this message.
                        Constants.Message("This function is not supported on this ELNENEX+.\nPlease consider a software update for full functionality.");
                    }
                }
            }
            // Running again on every path keeps the periodic refresh going after any outcome of
            // the transfer.
            refreshTimer.Start();
            btnLogFile.Enabled = true;
        }
        /// <summary>
        /// Downloads log.tar.gz from the station's webserver at its IP-SB address and stores it as
        /// "&lt;serial&gt;_log.tar.gz". Any failure ends in one error message.
        /// </summary>
        private async Task getLogFileWebserver(string path)
        {
            try
            {
                using (var fileDownloader = new HttpClient())
                {
                    // The request is given up after 5 seconds. The timeout or network exception
                    // lands in the catch below.
                    fileDownloader.Timeout = TimeSpan.FromSeconds(5);
                    var file = await fileDownloader.GetAsync(@"http://" + _is1Station.IpAddrSb + "/log.tar.gz");
                    using (var fs = File.Open(path + "/" + _is1Station.CpuSerialNumber + "_log.tar.gz", FileMode.Create))
                    {
                        await file.Content.CopyToAsync(fs);
                        // Only in developer or service mode is the archive also extracted, into a
                        // folder named after the serial number next to the tarball.
                        if(Constants.DeveloperMode || Constants.ServiceMode)
                        {
                            Tar.ExtractTarGz(file.Content.ReadAsStream(), path + "/" + _is1Station.CpuSerialNumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown here rather than passed on, so btnLogFile_Click continues with
                // the event history and opening the folder.
                Constants.Error("No valid response received!\nPlease try again!\n" + ex.Message);
            }
        }
        /// <summary>
        /// The older webserver layout has three text logs. Each is saved as
        /// "&lt;serial&gt;_logN.txt" with N from 0 to 2.
        /// </summary>
        private async Task getLogFileWebserverV22(string path)
        {
            try
            {
                using (var fileDownloader = new HttpClient())
                {
                    fileDownloader.Timeout = TimeSpan.FromSeconds(3);
                    // All three requests finish before any file is written. A failure on any of
                    // them therefore leaves none of the three files written by this call.
                    var file0 = await fileDownloader.GetAsync(@"http://" + _is1Station.IpAddrSb + "/log0.txt");
                    var file1 = await fileDownloader.GetAsync(@"http://" + _is1Station.IpAddrSb + "/log1.txt");
                    var file2 = await fileDownloader.GetAsync(@"http://" + _is1Station.IpAddrSb + "/log2.txt");
                    using (var fs = File.Open(path + "/" + _is1Station.CpuSerialNumber + "_log0.txt", FileMode.Create))
                    {
                        await file0.Content.CopyToAsync(fs);
                    }
                    using (var fs = File.Open(path + "/" + _is1Station.CpuSerialNumber + "_log1.txt", FileMode.Create))
                    {
                        await file1.Content.CopyToAsync(fs);
                    }
                    using (var fs = File.Open(path + "/" + _is1Station.CpuSerialNumber + "_log2.txt", FileMode.Create))
                    {
                        await file2.Content.CopyToAsync(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                Constants.Error("No valid response received!\nPlease try again!\n" + ex.Message);
            }
        }
        /// <summary>
        /// Posts a history query to the station's webserver and writes the returned events as a
        /// semicolon-separated file, "&lt;serial&gt;_EventHistory.csv". Every failure shows the
        /// same message.
        /// </summary>
        private async Task getEventHistory(string path)
        {
            try
            {
                using (var fileDownloader = new HttpClient())
                {
                    // The query carries the PC's current date and time, sorting by "id" and empty
                    // filter fields. This client sets no timeout of its own, so HttpClient's
                    // default timeout applies.
                    var content = new StringContent(
                            new JsonObject{
                                { "appears", "" },
                                { "day", DateTime.Today.Day },
                                { "event", "" },
                                { "filt_day", "" },
                                { "filt_ev_type", "" },
                                { "filt_month", "" },
                                { "filt_severity", "" },
                                { "filt_slot", "" },
                                { "filt_year", "" },
                                { "hour", DateTime.Now.Hour },
                                { "min", DateTime.Now.Minute },
                                { "month", DateTime.Today.Month },
                                { "proc", "" },
                                { "sec", DateTime.Now.Second },
                                { "severity", "" },
                                { "sort", "id" },
                                { "url", "User_History" },
                                { "user", "" },
                                { "year", DateTime.Today.Year }
                            }.ToString(),
                            Encoding.UTF8,
                            "application/json");
                    var response = await fileDownloader.PostAsync(@"http://" + _is1Station.IpAddrSb + "/User_History.json", content);
                    var json = JsonNode.Parse(await response.Content.ReadAsStringAsync());
                    if(json != null)
                    {
                        // The events are expected in the "data_set" array. A reply without that
                        // key shows the export error and writes no file.
                        var data = json.AsObject()["data_set"];
                        if (data != null)
                        {
                            // The header is the union of all event keys in order of first
                            // appearance. For events {"id":1,"x":5} and {"id":2,"y":7} the header
                            // is "id;x;y".
                            List<string> attributes = new List<string>();
                            foreach (JsonNode eventNode in data.AsArray())
                            {
                                if (eventNode != null)
                                {
                                    foreach (string key in eventNode.AsObject().Select(x => x.Key).ToList())
                                    {
                                        if (!attributes.Contains(key))
                                        {
                                            attributes.Add(key);
                                        }
                                    }
                                }
                            }
                            StringBuilder builder = new StringBuilder();
                            // With the example above, the rows are "1;5;" and "2;;7", because a
                            // missing key yields a null that string.Join writes as an empty field.
                            builder.AppendLine(string.Join(";", attributes));
                            foreach (JsonNode eventNode in data.AsArray())
                            {
                                if (eventNode != null)
                                {
                                    // Each row lists that event's values in the header's order, with
                                    // an empty field for a key that the event lacks.
                                    builder.AppendLine(string.Join(";", attributes.Select(key => eventNode[key]).ToList()));
                                }
                            }
                            // The file is created or overwritten in the chosen folder.
                            File.WriteAllText(path + "/" + _is1Station.CpuSerialNumber + "_EventHistory.csv", builder.ToString());
                        }
                        else
                        {
                            Constants.Error("Exporting event history failed!");
                        }
                    }
                    else
                    {
                        Constants.Error("Exporting event history failed!");
                    }
                }
            }
            catch (Exception)
            {
                Constants.Error("Exporting event history failed!");
            }
        }
        /// <summary>
        /// Shows the firmware version text in a separate window. New stations answer a JSON command
        /// and old ones a text command. The button is off while the blocking call runs.
        /// </summary>
        private void btnFwVersion_Click(object sender, EventArgs e)
        {
            btnFwVersion.Enabled = false;
            if (_is1Station.New)
            {
                FwVersionStruct fwVersionStruct = new FwVersionStruct
                {
                    fwVersion = "",
                    result = 1,
                    error = "",
                };
                JsonElement data = JsonSerializer.SerializeToElement(fwVersionStruct, options);
                JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.GetFwVer, data);
                try
                {
                    fwVersionStruct = JsonSerializer.Deserialize<FwVersionStruct>(result, options);
                    if (fwVersionStruct.result == 0)
                    {
                        TxtWindow txtWindow = new TxtWindow(fwVersionStruct.fwVersion, _is1Station.Name + ": Firmware version");
                        txtWindow.Show();
                    }
                    else
                    {
                        Constants.Error("Error during operation:\n" + fwVersionStruct.error);
                    }
                }
                catch (Exception)
                {
                    Constants.Error("No valid response received!\nPlease try again!");
                }
            }
            else
            {
                // The old text command is sent with an empty second argument. Any non-empty reply
                // is shown as is.
                string command = "Get Process Versions\n";
                string result = _is1Station.sendCommandOld(command, String.Empty);
                if (result.IsNotNullOrEmpty())
                {
                    TxtWindow txtWindow = new TxtWindow(result, _is1Station.Name + ": Firmware version");
                    txtWindow.Show();
                }
                else
                {
                    Constants.Error("Getting firmware version failed!");
                }
            }
            btnFwVersion.Enabled = true;
        }

        /// <summary>
        /// Opens the station's webserver at its IP-SB address in the shell's default handler.
        /// updateData disables this button when the station is outside the subnet.
        /// </summary>
        private void btnWebserver_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = @"http://" + _is1Station.IpAddrSb,
                    UseShellExecute = true
                };
                Process.Start(startInfo);
            }
            catch (Exception )
            {
                Constants.Error("Error occured while opening webserver!");
            }
        }
        #endregion
        #region IpSbView
        /// <summary>
        /// New stations get a JSON change and then a wait for the station to reappear. Old stations
        /// get a tab-separated text command, and the form closes on success.
        /// </summary>
        private void btnSetIpSb_Click(object sender, EventArgs e)
        {
            btnSetIpSb.Enabled = false;
            if (_is1Station.New)
            {
                // Refreshing is paused during the change so periodic queries do not go to the
                // address being replaced. It is restarted once the change has ended, whatever its
                // outcome.
                refreshTimer.Stop();
                IpSbStruct ipSbStruct = new IpSbStruct()
                {
                    ipSb = txtIpSb.Text,
                    subnetSb = txtSubnetSb.Text,
                    gatewaySb = txtGatewaySb.Text,
                    dhcpSb = cmbDhcpSb.Text,
                    result = 1,
                    error = "",
                };
                JsonElement data = JsonSerializer.SerializeToElement(ipSbStruct, options);
                JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.SetIpSb, data);
                try
                {
                    ipSbStruct = JsonSerializer.Deserialize<IpSbStruct>(result, options);
                    if (ipSbStruct.result == 0)
                    {
                        // After success, only the value that reconnect tests is stored back. With
                        // DHCP that is the DHCP state; with a static address it is the new IP-SB
                        // address.
                        if (cmbDhcpSb.Text == "Enabled")
                        {
                            _is1Station.DhcpSb = ipSbStruct.dhcpSb;
                        }
                        else
                        {
                            _is1Station.IpAddrSb = ipSbStruct.ipSb;
                        }
                        // The reply struct, not the form values, is sent as the payload of the
                        // scan requests that reconnect repeats.
                        data = JsonSerializer.SerializeToElement(ipSbStruct, options);
                        CancellationTokenSource cts = new CancellationTokenSource();
                        // The reconnect wait ends after at most 10 seconds, as the token is
                        // cancelled at 10000 ms.
                        cts.CancelAfter(10000);
                        CancellationToken cancellationToken = cts.Token;
                        StatusWindow statusWindow = new StatusWindow("Reconnecting to new IP address..", this.getCenter());
                        statusWindow.Show();
                        // The UI thread blocks on this task for up to the 10-second limit while
                        // reconnect polls.
                        Task.Run(() =>
                        {
                            reconnect(data, cancellationToken);
                        }).Wait();
                        statusWindow.Close();
                        // This message follows the wait whether reconnect found the station or the
                        // 10 seconds ran out.
                        Constants.Message("IP-SB address changed successfully.");
                    }
                    else
                    {
                        Constants.Message("Changing IP-SB address failed!\n" + ipSbStruct.error);
                    }
                }
                catch (Exception)
                {
                    Constants.Error("No valid response received!\nPlease try again!");
                }
                refreshTimer.Start();
            }
            else
            {
                // Old stations take one text block of "label:\tvalue" lines, built from the boxes
                // and the DHCP selection. Success is a non-empty reply to the station's Rand
                // value.
                string command = $"Change_IP:\nIP-Addr Service:\t{txtIpSb.Text}\nNetMask:\t{txtSubnetSb.Text}\nDefault Gateway:\t{txtGatewaySb.Text}\nDHCP:\t{cmbDhcpSb.Text}\n";
                if (_is1Station.sendCommandOld(command, _is1Station.Rand).IsNotNullOrEmpty())
                {
                    Constants.Message("IP-SB address changed successfully.");
                    // After an old station accepts the change, the dialog closes instead of trying
                    // to reconnect.
                    Close();
                }
                else
                {
                    Constants.Error("Changing IP-SB address failed!");
                }
            }
            // Enables the button again on both paths. Later text changes apply the validation
            // rules again.
            btnSetIpSb.Enabled = true;
        }

        /// <summary>
        /// Index 0 is "Enabled", so DHCP turns off the three manual address boxes. "Disabled" or no
        /// match turns them back on.
        /// </summary>
        private void cmbDhcpSb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDhcpSb.SelectedIndex == 0)
            {
                txtIpSb.Enabled = false;
                txtSubnetSb.Enabled = false;
                txtGatewaySb.Enabled = false;
            }
            else
            {
                txtIpSb.Enabled = true;
                txtSubnetSb.Enabled = true;
                txtGatewaySb.Enabled = true;
            }
        }

        /// <summary>
        /// Only used for stations whose IP-AS tab was kept. The JSON change is sent without any
        /// reconnect or refresh pause.
        /// </summary>
        private void btnSetIpAs_Click(object sender, EventArgs e)
        {
            btnSetIpAs.Enabled = false;
            IpAsStruct ipAsStruct = new IpAsStruct()
            {
                ipAs = txtIpAs.Text,
                subnetAs = txtSubnetAs.Text,
                gatewayAs = txtGatewayAs.Text,
                dhcpAs = cmbDhcpAs.Text,
                result = 1,
                error = "",
            };
            JsonElement data = JsonSerializer.SerializeToElement(ipAsStruct, options);
            JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.SetIpAs, data);
            try
            {
                ipAsStruct = JsonSerializer.Deserialize<IpAsStruct>(result, options);
                if (ipAsStruct.result == 0)
                {
                    Constants.Message("IP-AS address changed successfully");
                }
                else
                {
                    Constants.Message("Changing IP-AS address failed!\n" + ipAsStruct.error);
                }
            }
            catch (Exception)
            {
                Constants.Error("No valid response received!\nPlease try again!");
            }
            btnSetIpAs.Enabled = true;
        }

        /// <summary>
        /// Same rule as cmbDhcpSb_SelectedIndexChanged: index 0, "Enabled", locks the three IP-AS
        /// boxes.
        /// </summary>
        private void cmbDhcpAs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDhcpAs.SelectedIndex == 0)
            {
                txtIpAs.Enabled = false;
                txtSubnetAs.Enabled = false;
                txtGatewayAs.Enabled = false;
            }
            else
            {
                txtIpAs.Enabled = true;
                txtSubnetAs.Enabled = true;
                txtGatewayAs.Enabled = true;
            }
        }
        #endregion
        #region GeneralView
        
        #region SetDeviceName
        /// <summary>
        /// While the box is editable, the name must be a host name that Uri.CheckHostName
        /// recognises and at most 240 characters. "plc-1" passes, while "plc 1" (a space) and a
        /// 241-character name fail.
        /// </summary>
        private void txtDeviceName_TextChanged(object sender, EventArgs e)
        {
            if (!txtDeviceName.ReadOnly)
            {
                if (Uri.CheckHostName(txtDeviceName.Text) == UriHostNameType.Unknown || txtDeviceName.Text.Length > 240)
                {
                    btnSetDeviceName.Enabled = false;
                    lblWrongName.Visible = true;
                    return;
                }
            }
            // A read-only box skips the check, so the button is enabled and the warning hidden.
            // updateData then applies the PROFINET lock after writing the name.
            btnSetDeviceName.Enabled = true;
            lblWrongName.Visible = false;
        }

        /// <summary>
        /// New stations take a JSON rename and old ones the text "Set Device Name: &lt;name&gt;".
        /// Old stations count a non-empty reply to the Rand value as success.
        /// </summary>
        private void btnSetDeviceName_Click(object sender, EventArgs e)
        {
            btnSetDeviceName.Enabled = false;
            if (_is1Station.New)
            {
                DeviceNameStruct deviceNameStruct = new DeviceNameStruct()
                {
                    name = txtDeviceName.Text,
                    result = 1,
                    error = "",
                };
                JsonElement data = JsonSerializer.SerializeToElement(deviceNameStruct, options);
                JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.SetDeviceName, data);
                try
                {
                    deviceNameStruct = JsonSerializer.Deserialize<DeviceNameStruct>(result, options);
                    if (deviceNameStruct.result == 0)
                    {
                        Constants.Message("Device name changed successfully");
                    }
                    else
                    {
                        Constants.Message("Changing device name failed!\n" + deviceNameStruct.error);
                    }
                }
                catch (Exception)
                {
                    Constants.Error("No valid response received!\nPlease try again!");
                }
            }
            else
            {
                string command = "Set Device Name: " + txtDeviceName.Text + "\n";
                if (_is1Station.sendCommandOld(command, _is1Station.Rand).IsNotNullOrEmpty())
                {
                    Constants.Message("Device name changed successfully.");
                }
                else
                {
                    Constants.Error("Changing device name failed!");
                }
            }

            btnSetDeviceName.Enabled = true;
        }
        #endregion

        #region Blink
        /// <summary>
        /// Checking starts blinking and arms the re-send timer. Unchecking sends a blink time of 0
        /// and disarms the timer.
        /// </summary>
        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            // The box is locked while the blocking command runs, so the user cannot toggle it
            // again mid-request.
            chkBlink.Enabled = false;
            if (chkBlink.Checked)
            {
                if (_is1Station.New)
                {
                    // The requested blink time is three timer periods: 5000 ms × 3 / 1000 = 15
                    // seconds. The timer re-sends every 5 seconds.
                    BlinkStruct blinkStruct = new BlinkStruct
                    {
                        blinkTime = Convert.ToInt32(blinkTimer.Interval * 3 / 1000),
                        result = 1,
                        error = "",
                    };
                    JsonElement data = JsonSerializer.SerializeToElement(blinkStruct, options);
                    JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.Blink, data);
                    try
                    {
                        blinkStruct = JsonSerializer.Deserialize<BlinkStruct>(result, options);
                        if (blinkStruct.result != 0)
                        {
                            // Setting Checked here raises this handler again. That nested call
                            // runs the unchecked branch and sends a blink time of 0.
                            chkBlink.Checked = false;
                            Constants.Error("Blinking LED failed!\nPlease try again!");
                        }
                    }
                    catch (Exception)
                    {
                        Constants.Error("No valid response received!\nPlease try again!");
                    }
                }
                else
                {
                    // Old stations get the text "Blink: 7500", which is 1.5 times the 5000 ms
                    // interval. The reply is discarded.
                    _ = _is1Station.sendCommandOld($"Blink: {blinkTimer.Interval * 1.5}\n", "Blinking Enabled. Timeout");
                }
                // This arms the one-shot timer for the first re-send, 5 seconds from now.
                blinkTimer.Enabled = true;
            }
            else
            {
                if (_is1Station.New)
                {
                    BlinkStruct blinkStruct = new BlinkStruct
                    {
                        blinkTime = 0,
                        result = 1,
                        error = "",
                    };
                    JsonElement data = JsonSerializer.SerializeToElement(blinkStruct, options);
                    JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.Blink, data);
                    try
                    {
                        blinkStruct = JsonSerializer.Deserialize<BlinkStruct>(result, options);
                        if (blinkStruct.result != 0)
                        {
                            // Restoring the check raises this handler again, which sends a fresh
                            // blink request through the checked branch.
                            chkBlink.Checked = true;
                        }
                    }
                    catch (Exception)
                    {
                        Constants.Error("No valid response received!\nPlease try again!");
                    }
                }
                else
                {
                    _ = _is1Station.sendCommandOld("Blink: 0\n", "Blinking Disabled");
                }
                blinkTimer.Enabled = false;
            }
            chkBlink.Enabled = true;
        }


        private void BlinkTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            // Re-sends the blink only while the box is still checked. This handler runs on the
            // form's thread, which the timer's synchronizing object gives it.
            if (chkBlink.Checked && sender != null)
            {
                // The re-send uses the same 15-second request as the first send, so blinking goes
                // on as long as the box stays checked.
                if (_is1Station.New)
                {
                    BlinkStruct blinkStruct = new BlinkStruct
                    {
                        blinkTime = Convert.ToInt32(blinkTimer.Interval * 3 / 1000),
                        result = 1,
                        error = "",
                    };
                    JsonElement data = JsonSerializer.SerializeToElement(blinkStruct, options);
                    JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.Blink, data);
                    try
                    {
                        blinkStruct = JsonSerializer.Deserialize<BlinkStruct>(result, options);
                        if (blinkStruct.result != 0)
                        {
                            // Unchecking here raises chkBlink_CheckedChanged, which sends a blink
                            // time of 0 and disarms the timer.
                            chkBlink.Checked = false;
                        }
                        // The timer is armed again only after a reply could be read. After an
                        // exception it stays off, so blinking ends as the message says.
                        blinkTimer.Enabled = true;
                    }
                    catch (Exception)
                    {
                        Constants.Error("No valid response received!\nBlinking will stop!");
                    }
                }
                else
                {
                    // Old stations are re-sent the same text each time and the timer is armed
                    // again without looking at the reply.
                    _ = _is1Station.sendCommandOld($"Blink: {blinkTimer.Interval * 1.5}\n", "Blinking Enabled. Timeout");
                    blinkTimer.Enabled = true;
                }
            }
        }

        #endregion
        #endregion
        #region ValidateInputData
        #region IpSbInput
        /// <summary>
        /// The IP-SB address must be valid IPv4, pass the _ips availability check and differ from
        /// the station's IP-AS address. Only then does canSetIpSb decide the button, because other
        /// fields may still be invalid.
        /// </summary>
        private void txtIpSb_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtIpSb.Text) && this._ips.IsIpAvailable(txtIpSb.Text) && txtIpSb.Text != _is1Station.IpAddrAs)
            {
                lblIpSbNotValid.Visible = false;
                btnSetIpSb.Enabled = canSetIpSb();
            }
            else
            {
                lblIpSbNotValid.Visible = true;
                btnSetIpSb.Enabled = false;
            }
        }

        /// <summary>
        /// Each field handler shows only its own error label. When its own field is fine,
        /// canSetIpSb checks all the fields again.
        /// </summary>
        private void txtSubnetSb_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateSubnetMask(txtSubnetSb.Text))
            {
                lblSubnetSbNotValid.Visible = false;
                btnSetIpSb.Enabled = canSetIpSb();
            }
            else
            {
                lblSubnetSbNotValid.Visible = true;
                btnSetIpSb.Enabled = false;
            }
        }

        /// <summary>
        /// The gateway needs only the IPv4 form check. It is not compared with the address or the
        /// mask.
        /// </summary>
        private void txtGatewaySb_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtGatewaySb.Text))
            {
                lblGatewaySbNotValid.Visible = false;
                btnSetIpSb.Enabled = canSetIpSb();
            }
            else
            {
                lblGatewaySbNotValid.Visible = true;
                btnSetIpSb.Enabled = false;
            }
        }
        #endregion
        #region IpAsInput

        /// <summary>
        /// The mirror of the IP-SB check: the IP-AS address must be valid, available and different
        /// from the station's IP-SB address.
        /// </summary>
        private void txtIpAs_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtIpAs.Text) && this._ips.IsIpAvailable(txtIpAs.Text) && txtIpAs.Text != _is1Station.IpAddrSb)
            {
                lblIpAsNotValid.Visible = false;
                btnSetIpAs.Enabled = canSetIpAs();
            }
            else
            {
                lblIpAsNotValid.Visible = true;
                btnSetIpAs.Enabled = false;
            }
        }

        private void txtSubnetAs_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateSubnetMask(txtSubnetAs.Text))
            {
                lblSubnetAsNotValid.Visible = false;
                btnSetIpAs.Enabled = canSetIpAs();
            }
            else
            {
                lblSubnetAsNotValid.Visible = true;
                btnSetIpAs.Enabled = false;
            }
        }

        private void txtGatewayAs_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtGatewayAs.Text))
            {
                lblGatewayAsNotValid.Visible = false;
                btnSetIpAs.Enabled = canSetIpAs();
            }
            else
            {
                lblGatewayAsNotValid.Visible = true;
                btnSetIpAs.Enabled = false;
            }
        }

        private bool ValidateIPv4(string ipString)
        {
            if (String.IsNullOrWhiteSpace(ipString))
            {
                return false;
            }

            string[] splitValues = ipString.Split('.');
            if (splitValues.Length != 4)
            {
                return false;
            }

            return splitValues.All(r => byte.TryParse(r, out _));
        }

        /// <summary>
        /// A mask must be valid IPv4 and, as 32 bits, all ones followed by all zeros.
        /// </summary>
        private bool ValidateSubnetMask(string subnetMask)
        {
            if (!ValidateIPv4(subnetMask))
            {
                return false;
            }
            // Parse cannot fail here because ValidateIPv4 has already accepted the text. The
            // byte-length check is an extra guard.
            byte[] bytes = IPAddress.Parse(subnetMask).GetAddressBytes();
            if (bytes.Length != 4)
            {
                return false;
            }
            var mask = Convert.ToString(IPAddress.NetworkToHostOrder(BitConverter.ToInt32(bytes, 0)), 2).PadLeft(32, '0');
            var ones = mask.LastIndexOf('1');
            var zeros = mask.IndexOf('0');

            if (zeros < ones)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each input check above enables its set button only when every field that the button
        /// sends is valid and the station is not active in data exchange.
        /// </summary>
        private bool canSetIpSb()
        {
            return this.ValidateIPv4(txtIpSb.Text) && this._ips.IsIpAvailable(txtIpSb.Text) && txtIpSb.Text != _is1Station.IpAddrAs
                && this.ValidateSubnetMask(txtSubnetSb.Text) && this.ValidateIPv4(txtGatewaySb.Text) && !(_is1Station.DataExchange && _is1Station.Active);
        }

        private bool canSetIpAs()
        {
            return this.ValidateIPv4(txtIpAs.Text) && this._ips.IsIpAvailable(txtIpAs.Text) && txtIpAs.Text != _is1Station.IpAddrSb
                && this.ValidateSubnetMask(txtSubnetAs.Text) && this.ValidateIPv4(txtGatewayAs.Text) && !(_is1Station.DataExchange && _is1Station.Active);
        }

        /// <summary>
        /// All four NTP server fields must be valid IPv4 whether or not static NTP is checked. Both
        /// daylight-saving rules must match dayFormat.
        /// </summary>
        private bool canSetTimeSettings()
        {
            return new[] { txtNtpIp1, txtNtpIp2, txtNtpIp3, txtNtpIp4 }.All(x => this.ValidateIPv4(x.Text))
                && dayFormat.IsMatch(txtDaySaveStart.Text) && dayFormat.IsMatch(txtDaySaveEnd.Text);
        }

        #endregion
        #endregion

        #region Events

        #region FwEvents

        /// <summary>
        /// The four server boxes can be edited only while static NTP is checked. Their text is
        /// still sent and validated either way.
        /// </summary>
        private void chkNtpStatic_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNtpStatic.Checked)
            {
                txtNtpIp1.Enabled = true;
                txtNtpIp2.Enabled = true;
                txtNtpIp3.Enabled = true;
                txtNtpIp4.Enabled = true;
            }
            else
            {
                txtNtpIp1.Enabled = false;
                txtNtpIp2.Enabled = false;
                txtNtpIp3.Enabled = false;
                txtNtpIp4.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the PC's local date and time. Only the six clock fields are set, so the other
        /// struct fields go out with their default values.
        /// </summary>
        private void btnPcTimeSync_Click(object sender, EventArgs e)
        {
            btnPcTimeSync.Enabled = false;

            TimeSettingsStruct timeSettingsStruct = new TimeSettingsStruct()
            {
                hours = DateTime.Now.Hour,
                minutes = DateTime.Now.Minute,
                seconds = DateTime.Now.Second,
                day = DateTime.Today.Day,
                month = DateTime.Today.Month,
                year = DateTime.Today.Year,
            };
            JsonElement data = JsonSerializer.SerializeToElement(timeSettingsStruct, options);
            JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.TimeSync, data);
            try
            {
                timeSettingsStruct = JsonSerializer.Deserialize<TimeSettingsStruct>(result, options);
                if (timeSettingsStruct.result == 0)
                {
                    Constants.Message("PC time synced successfully");
                }
                else
                {
                    Constants.Message("Syncing PC time failed!\n" + timeSettingsStruct.error);
                }
            }
            catch (Exception)
            {
                Constants.Error("No valid response received!\nPlease try again!");
                return;
            }
            btnPcTimeSync.Enabled = true;
        }

        /// <summary>
        /// Sends the NTP, time zone and daylight-saving settings. The clock fields stay 0 here
        /// because btnPcTimeSync_Click sets the clock.
        /// </summary>
        private void btnSetTimeSettings_Click(object sender, EventArgs e)
        {
            btnSetTimeSettings.Enabled = false;
            // The time zone is the list index plus one, the inverse of updateData's mapping. For
            // example, "UTC" at index 22 is sent as 23.
            TimeSettingsStruct timeSettingsStruct = new TimeSettingsStruct
            {
                ntpStatic = chkNtpStatic.Checked,
                ntpIpServer1 = txtNtpIp1.Text,
                ntpIpServer2 = txtNtpIp2.Text,
                ntpIpServer3 = txtNtpIp3.Text,
                ntpIpServer4 = txtNtpIp4.Text,
                timeZone = cmbTimeZone.SelectedIndex + 1,
                daySaveTimeEnd = txtDaySaveEnd.Text,
                daySaveTimeStart = txtDaySaveStart.Text,
                result = 1,
                error = "",
            };
            JsonElement data = JsonSerializer.SerializeToElement(timeSettingsStruct, options);
            JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.SetTimeSettings, data);
            try
            {
                timeSettingsStruct = JsonSerializer.Deserialize<TimeSettingsStruct>(result, options);
                if (timeSettingsStruct.result == 0)
                {
                    Constants.Message("Time settings changed successfully");
                }
                else
                {
                    Constants.Message("Changing time settings failed!\n" + timeSettingsStruct.error);
                }
            }
            catch (Exception)
            {
                Constants.Error("No valid response received!\nPlease try again!");
            }
            btnSetTimeSettings.Enabled = true;
        }
        #endregion

        #region SwOpEvents

        /// <summary>
        /// Reads a license file as INI with '#' comments. Only a file whose global SERIAL equals
        /// the station's BplSerialNumber has its KEY sent to the station.
        /// </summary>
        private void btnAddLicense_Click(object sender, EventArgs e)
        {
            btnAddLicense.Enabled = false;
            OpenFileDialog licenseDialog = new OpenFileDialog()
            {
                Title = "Select license file",
                Multiselect = false
            };
            if (licenseDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The parser is set up before reading, so lines starting with '#' are treated
                    // as comments.
                    var licenseParser = new FileIniDataParser();
                    licenseParser.Parser.Configuration.CommentString = "#";
                    var licenseData = licenseParser.ReadFile(licenseDialog.FileName);
                    // The serial check is a plain string equality on the global key's value, with
                    // no trimming or case folding in this code.
                    if (licenseData.Global.GetKeyData("SERIAL").Value == _is1Station.BplSerialNumber)
                    {
                        string key = licenseData.Global.GetKeyData("KEY").Value;
                        LicenseFileStruct licenseFileStruct = new LicenseFileStruct
                        {
                            license = key,
                            result = 1,
                            error = "",
                        };
                        JsonElement data = JsonSerializer.SerializeToElement(licenseFileStruct, options);
                        // The reply is deserialized inline. A malformed reply raises
                        // JsonException, which the catch turns into the "no valid response"
                        // message.
                        licenseFileStruct = JsonSerializer.Deserialize<LicenseFileStruct>(_is1Station.sendCommand(Constants.is1Cmds.SetSwOptions, data), options);
                        if (licenseFileStruct.result == 0)
                        {
                            Constants.Message("License activated successfully");
                        }
                        else
                        {
                            Constants.Message("Activating license failed!\n" + licenseFileStruct.error);
                        }
                    }
                    else
                    {
                        Constants.Error("License file does not match socket serial number!");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are sorted by type: INI parsing problems, JSON reply problems,
                    // and anything else shown with its own message.
                    if (ex is IniParser.Exceptions.ParsingException)
                    {
                        Constants.Error("License file could not be opened!\n" + ex.Message);
                    }
                    else if (ex is JsonException)
                    {
                        Constants.Error("No valid response received!\nPlease try again!");
                    }
                    else
                    {
                        Constants.Error(ex.Message);
                    }
                }
            }
            btnAddLicense.Enabled = true;
        }

        #endregion

        #region TabEvents
        /// <summary>
        /// Every tab change runs updateData. For old stations, choosing the IP-SB tab first asks
        /// the station for its data-exchange state.
        /// </summary>
        private void tabs_Selected(object sender, TabControlEventArgs e)
        {
            if (!_is1Station.New && e.TabPage == ipSb)
            {
                // Only the exact reply "Data_Exchange: Disabled" clears both flags. Any other
                // reply, an empty one included, sets both, which blocks reboot and IP changes in
                // updateData.
                if (_is1Station.sendCommandOld("Check Data_Exchange", "Data_Exchange") == "Data_Exchange: Disabled")
                {
                    _is1Station.DataExchange = false;
                    _is1Station.Active = false;
                }
                else
                {
                    _is1Station.DataExchange = true;
                    _is1Station.Active = true;
                }
            }
            // Runs for every tab and station type, so the controls show the flags just updated
            // above.
            updateData();
        }
        #endregion

        #region FactoryEvents

        /// <summary>
        /// Factory reset needs the user's OK. After the station accepts it, the form waits, sends a
        /// reboot and closes itself.
        /// </summary>
        private void btnFactoryReset_Click(object sender, EventArgs e)
        {
            btnFactoryReset.Enabled = false;
            DialogResult warning = Constants.Warning("Factory Reset will restore the factory settings. Configuration and other changes will be deleted.\n" +
                "ELNENEX+ will stop working and is going to reboot multiple times. This process will take some minutes.\n" +
                "Please rescan the network after the factory reset has finished. After a factory reset, ELNENEX+ will have an empty device name and its default IP address of 192.168.1.101.\n" +
                "Do you want to continue?");
            // Anything but OK from the warning dialog leaves the station untouched.
            if (warning == DialogResult.OK)
            {
                FactoryResetStruct factoryResetStruct = new FactoryResetStruct()
                {
                    factoryReset = true,
                    result = 1,
                    error = "",
                };
                JsonElement data = JsonSerializer.SerializeToElement(factoryResetStruct, options);
                JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.FactoryReset, data);
                try
                {
                    factoryResetStruct = JsonSerializer.Deserialize<FactoryResetStruct>(result, options);
                    if (factoryResetStruct.result == 0)
                    {
                        StatusWindow statusWindow = new StatusWindow("Do not power off the ELNENEX+.\nPlease wait for the factory reset to be finished..\n", this.getCenter());
                        statusWindow.Show();
                        // The UI thread is blocked for 15 seconds before the reboot request, while
                        // the status window is shown.
                        Task.Delay(15000).Wait();
                        statusWindow.addText("ELNENEX+ is going to reboot now.");
                        RebootStruct rebootStruct = new RebootStruct()
                        {
                            reboot = true,
                            result = 1,
                            error = "",
                        };
                        data = JsonSerializer.SerializeToElement(rebootStruct, options);
                        // The reboot reply is not checked. After a 3-second pause both windows
                        // close whatever it said.
                        _is1Station.sendCommand(Constants.is1Cmds.Reboot, data);
                        Task.Delay(3000).Wait();
                        statusWindow.Close();
                        // The form closes on success, so ChangeSettingsWindow_FormClosing saves
                        // the size and stops any blinking.
                        this.Close();
                    }
                    else
                    {
                        Constants.Message("Resetting factory data failed!\n" + factoryResetStruct.error);
                    }
                }
                catch (Exception)
                {
                    Constants.Error("No valid response received!\nPlease try again!");
                }
            }
            btnFactoryReset.Enabled = true;
        }

        #endregion

        #region RefreshTimer

        /// <summary>
        /// Fires every 3000 ms from the designer settings. Only New stations are refreshed, and the
        /// work runs on a pool thread so the tick returns at once.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            if (_is1Station.New)
            {
                Task.Run(() =>
                {
                    refresh();
                });
            }
        }

        /// <summary>
        /// Runs off the UI thread. Control updates go through the InvokeText and InvokeEnabled
        /// helpers rather than setting the properties directly.
        /// </summary>
        private void refresh()
        {
            try
            {
                // refreshData comes first, so the labels show the data it reads. An exception from
                // it skips all label updates for this tick.
                _is1Station.refreshData();
                lblCodesysLicense.InvokeText(_is1Station.CodesysLicensed);
                lblCodesysStatus.InvokeText(_is1Station.CodesysStatus);
                lblEcoRtLicense.InvokeText(_is1Station.EcoRtLicensed);
                lblEcoRtStatus.InvokeText(_is1Station.EcoRtStatus);
                lblOpcUaLicense.InvokeText(_is1Station.OpcUaLicensed);
                lblOpcUaStatus.InvokeText(_is1Station.OpcUaStatus);
                lblDate.InvokeText($"{_is1Station.Day:D2}.{_is1Station.Month:D2}.{_is1Station.Year:D4}");
                lblTime.InvokeText($"{_is1Station.Hours:D2}:{_is1Station.Minutes:D2}:{_is1Station.Seconds:D2}");
                // Each tick sets the PC sync button from the station's NtpStatic, so the button's
                // state follows the station within about three seconds.
                btnPcTimeSync.InvokeEnabled(!_is1Station.NtpStatic);
                // A success clears the count, so only failures in a row count toward stopping.
                errCounterRefresh = 0;
            }
            catch (Exception)
            {
                errCounterRefresh++;
                // The equality test means the stop and the message happen on the third failure in
                // a row, about 9 seconds after the last success at the 3-second interval.
                if (errCounterRefresh == 3)
                {
                    refreshTimer.Stop();
                    Constants.Message("Lost connection to selected ELNENEX+.\nELNENEX+ may be not available any more.\nPlease rescan the network.");
                }
            }
        }
        #endregion
        #endregion
        #region Functions

        /// <summary>
        /// Blink request and reply. "Blink time" of 0 stops blinking, and the form sends 15 to keep
        /// it going.
        /// </summary>
        struct BlinkStruct
        {
            [JsonPropertyName("Blink time")]
            public int blinkTime { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        struct DataExchangeStruct
        {
            [JsonPropertyName("Data Exchange")]
            public bool dataExchange { get; set; }
            [JsonPropertyName("CPU active")]
            public bool active { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// Rename request and reply. The "Device name" key carries the text from txtDeviceName.
        /// </summary>
        struct DeviceNameStruct
        {
            [JsonPropertyName("Device name")]
            public string name { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// The factory reset flag is sent as true. The reply's Result decides whether the reset
        /// sequence goes on.
        /// </summary>
        struct FactoryResetStruct
        {
            [JsonPropertyName("Factory Reset")]
            public bool factoryReset { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        struct FwVersionStruct
        {
            [JsonPropertyName("Firmware version")]
            public string fwVersion { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// IP-AS request and reply. The DHCP value is the combo text, "Enabled" or "Disabled".
        /// </summary>
        struct IpAsStruct
        {
            [JsonPropertyName("IP-AS address")]
            public string ipAs { get; set; }
            [JsonPropertyName("Subnet mask-AS")]
            public string subnetAs { get; set; }
            [JsonPropertyName("Gateway-AS")]
            public string gatewayAs { get; set; }
            [JsonPropertyName("DHCP-AS")]
            public string dhcpAs { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// IP-SB request and reply. The reply's address and DHCP fields are also read by reconnect
        /// when it decides whether the station is back.
        /// </summary>
        struct IpSbStruct
        {
            [JsonPropertyName("IP-SB address")]
            public string ipSb { get; set; }
            [JsonPropertyName("Subnet mask-SB")]
            public string subnetSb { get; set; }
            [JsonPropertyName("Gateway-SB")]
            public string gatewaySb { get; set; }
            [JsonPropertyName("DHCP-SB")]
            public string dhcpSb { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// Carries the KEY value from the license file under "License File".
        /// </summary>
        struct LicenseFileStruct
        {
            [JsonPropertyName("License File")]
            public string license { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// The request carries port 0. The reply's port is handed to requestLogFile for the
        /// transfer.
        /// </summary>
        struct LogFileStruct
        {
            [JsonPropertyName("Port")]
            public ushort port { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// Reboot request and reply, used by the reboot button and at the end of a factory reset.
        /// </summary>
        struct RebootStruct
        {
            [JsonPropertyName("Reboot")]
            public bool reboot { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }

        /// <summary>
        /// Shared by PC time sync and the time settings. Each sender fills only its own group, so
        /// string fields left unset go out as null.
        /// </summary>
        struct TimeSettingsStruct
        {
            [JsonPropertyName("Hours")]
            public int hours { get; set; }
            [JsonPropertyName("Minutes")]
            public int minutes { get; set; }
            [JsonPropertyName("Seconds")]
            public int seconds { get; set; }
            [JsonPropertyName("Day")]
            public int day { get; set; }
            [JsonPropertyName("Month")]
            public int month { get; set; }
            [JsonPropertyName("Year")]
            public int year { get; set; }
            [JsonPropertyName("NTP static enable")]
            public bool ntpStatic { get; set; }
            [JsonPropertyName("NTP server 1 IP address")]
            public string ntpIpServer1 { get; set; }
            [JsonPropertyName("NTP server 2 IP address")]
            public string ntpIpServer2 { get; set; }
            [JsonPropertyName("NTP server 3 IP address")]
            public string ntpIpServer3 { get; set; }
            [JsonPropertyName("NTP server 4 IP address")]
            public string ntpIpServer4 { get; set; }
            [JsonPropertyName("Time zone")]
            public int timeZone { get; set; }
            [JsonPropertyName("Daylight Saving Time End")]
            public string daySaveTimeEnd { get; set; }
            [JsonPropertyName("Daylight Saving Time Start")]
            public string daySaveTimeStart { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }
        /// <summary>
        /// Retry to connect to ELNENEX+ device with new IP-SB address
        /// </summary>
        /// <param name="data">Data payload containing the IP-SB address information.</param>
        /// <param name="cancellationToken">Token to cancel the reconnection attempt.</param>
        private void reconnect(JsonElement data, CancellationToken cancellationToken)
        {
            // Polls the station with scan requests until the reply shows the expected address or
            // the token is cancelled. It returns nothing; the caller only waits for it.
            IpSbStruct scanStruct = new IpSbStruct();
            string ip = string.Empty;
            string dhcp = string.Empty;
            bool found = false;
            // Each pass sends one scan, checks for cancellation after the attempt and sleeps 500
            // ms. Over the 10-second limit this is roughly twenty attempts.
            while (!found)
            {
                try
                {
                    // A failed or malformed scan raises an exception that the empty catch
                    // swallows, so that attempt counts as not found and the loop tries again.
                    scanStruct = JsonSerializer.Deserialize<IpSbStruct>(_is1Station.sendCommand(Constants.is1Cmds.Scan, data), options);
                    if (scanStruct.result == 0)
                    {
                        ip = scanStruct.ipSb;
                        dhcp = scanStruct.dhcpSb;
                        if (_is1Station.DhcpSb == "Enabled")
                        {
                            found = ((dhcp == _is1Station.DhcpSb) && (ip != "0.0.0.0") && (ip != "169.254.1.1") && ip != _is1Station.IpAddrSb);
                        }
                        else
                        {
                            // With a static address, btnSetIpSb_Click has already stored the new
                            // address, so the station is found when the scan reports exactly that
                            // address.
                            found = (ip == _is1Station.IpAddrSb);
                        }
                    }
                }
                catch (Exception)
                { }
                try
                {
                    // Cancellation is checked after the attempt, so at least one scan is always
                    // made, even with an already cancelled token.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                Thread.Sleep(500);
            }
        }
        #endregion

        /// <summary>
        /// Saves the window size under the keys the constructor reads. If blinking is on, the
        /// station is told to stop.
        /// </summary>
        private void ChangeSettingsWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegEdit.Write("ChangeSettingsWindow Width", Width);
            RegEdit.Write("ChangeSettingsWindow Height", Height);

            // The timer is disarmed before the stop command, so no re-send can follow it while the
            // form closes.
            blinkTimer.Enabled = false;
            // A stop is sent only if the box is still checked. The reply is discarded either way.
            if (chkBlink.Checked)
            {
                if (_is1Station.New)
                {
                    BlinkStruct blinkStruct = new BlinkStruct
                    {
                        blinkTime = 0,
                        result = 1,
                        error = "",
                    };
                    JsonElement data = JsonSerializer.SerializeToElement(blinkStruct, options);
                    _ = _is1Station.sendCommand(Constants.is1Cmds.Blink, data);
                }
                else
                {
                    _ = _is1Station.sendCommandOld("Blink: 0\n", "Blinking Disabled");
                }
            }
        }

        /// <summary>
        /// Shown only for old stations in software update. The text command "Reset Recovery Status"
        /// counts as successful on any non-empty reply.
        /// </summary>
        private void btnStopSwupdate_Click(object sender, EventArgs e)
        {
            btnStopSwupdate.Enabled = false;
            string command = "Reset Recovery Status\n";
            if (_is1Station.sendCommandOld(command, "Boot to Application Linux").IsNotNullOrEmpty())
            {
                Constants.Message("Device will boot to Application Linux.");
            }
            else
            {
                Constants.Error("Stopping software update failed!");
            }
            btnStopSwupdate.Enabled = true;
        }

        /// <summary>
        /// Each typed character is lowercased as a string with the current culture, and the first
        /// character of the result replaces the key.
        /// </summary>
        private void txtDeviceName_KeyPress(object sender, KeyPressEventArgs e)
        {
            //This triggers a transformation to any character written (including accented characters).
            e.KeyChar = e.KeyChar.ToString().ToLower().ToCharArray()[0];
        }

        /// <summary>
        /// The four NTP handlers follow one pattern: their own label tracks their own field, and
        /// canSetTimeSettings checks all fields again before the button is enabled.
        /// </summary>
        private void txtNtpIp1_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtNtpIp1.Text))
            {
                lblNtp1NotValid.Visible = false;
                btnSetTimeSettings.Enabled = canSetTimeSettings();
            }
            else
            {
                lblNtp1NotValid.Visible = true;
                btnSetTimeSettings.Enabled = false;
            }
        }

        private void txtNtpIp2_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtNtpIp2.Text))
            {
                lblNtp2NotValid.Visible = false;
                btnSetTimeSettings.Enabled = canSetTimeSettings();
            }
            else
            {
                lblNtp2NotValid.Visible = true;
                btnSetTimeSettings.Enabled = false;
            }
        }

        private void txtNtpIp3_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtNtpIp3.Text))
            {
                lblNtp3NotValid.Visible = false;
                btnSetTimeSettings.Enabled = canSetTimeSettings();
            }
            else
            {
                lblNtp3NotValid.Visible = true;
                btnSetTimeSettings.Enabled = false;
            }
        }

        private void txtNtpIp4_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateIPv4(txtNtpIp4.Text))
            {
                lblNtp4NotValid.Visible = false;
                btnSetTimeSettings.Enabled = canSetTimeSettings();
            }
            else
            {
                lblNtp4NotValid.Visible = true;
                btnSetTimeSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Both daylight-saving handlers use dayFormat. "3.4.0" hides the label, while "3/4/0" or
        /// "3.6.0" shows it and disables the set button.
        /// </summary>
        private void txtDaySaveStart_TextChanged(object sender, EventArgs e)
        {
            if (dayFormat.IsMatch(txtDaySaveStart.Text))
            {
                lblDaySaveStartNotValid.Visible = false;
                btnSetTimeSettings.Enabled = canSetTimeSettings();
            }
            else
            {
                lblDaySaveStartNotValid.Visible = true;
                btnSetTimeSettings.Enabled = false;
            }
        }

        private void txtDaySaveEnd_TextChanged(object sender, EventArgs e)
        {
            if (dayFormat.IsMatch(txtDaySaveEnd.Text))
            {
                lblDaySaveEndNotValid.Visible = false;
                btnSetTimeSettings.Enabled = canSetTimeSettings();
            }
            else
            {
                lblDaySaveEndNotValid.Visible = true;
                btnSetTimeSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Lowercases the whole text when focus leaves, which also covers text that did not arrive
        /// through KeyPress, such as pasted text.
        /// </summary>
        private void txtDeviceName_Leave(object sender, EventArgs e)
        {
            txtDeviceName.Text = txtDeviceName.Text.ToLower();
        }
    }
}
