/*
 * Holds one discovered station and talks to it over UDP; a station is built from a plain-text
 * discovery telegram, from JSON, or left blank. Two command paths exist and New chooses between
 * them: with New false, sendCommandOld broadcasts a text telegram from each local address and
 * receiveResponseOld waits for a matching line; with New true, sendCommand compresses, AES-CTR
 * encrypts and multicasts a JSON command, and receiveResponse accepts only replies whose Target
 * equals CpuSerialNumber and whose Cmd matches. refreshData re-scans a single station and copies
 * its changeable settings, and requestLogFile collects a numbered datagram stream. The shared
 * state is _localIp, which binds the JSON and log sockets and is reset on send failure, and
 * IPAddressSubnetList, which drives the subnet check and the legacy sends.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static TaltaVo.Constants;
using System.Text.Json.Serialization;

namespace TaltaVo
{
    /// <summary>
    /// Every property is a plain pass-through to its field, so the telegram parser, the JSON
    /// serializer and the network methods all read and write the same state.
    /// </summary>
    class Is1Station
    {
        private string _cpuSerialNumber = "";
        private string _macAs = "";
        private string _macSb = "";
        private string _macP1 = "";
        private string _macP2 = "";
        private string _macDbg = "";
        private string _name = "";
        private string _ipAddrSb = "";
        private string _subNetMaskSb = "";
        private string _gatewaySb = "";
        private string _dhcpSb = "";
        private string _ipAddrAs = "";
        private string _subNetMaskAs = "";
        private string _gatewayAs = "";
        private string _dhcpAs = "";
        private string _protocol = "";
        private string _sbAddr = "";
        private string _slot = "";
        private string _typestring = "";
        private string _swVersion = "";
        private string _hwRev = "";
        private string _bplSerialNumber = "";
        private string _errors = "";
        /// <summary>
        /// Copied from the telegram's RAND line and echoed back in every legacy command telegram.
        /// </summary>
        private string _rand = "";
        /// <summary>
        /// These license and status defaults stay in place until refreshData copies values from a
        /// JSON reply.
        /// </summary>
        private string _opcUaLicensed = "unlicensed";
        private string _opcUaStatus = "Not available";
        private string _codesysLicensed = "unlicensed";
        private string _codesysStatus = "Not available";
        private string _ecoRtLicensed = "unlicensed";
        private string _ecoRtStatus = "Not available";
        private string _redundantSerialNumber = "";
        private string _ntpIpServer1 = "";
        private string _ntpIpServer2 = "";
        private string _ntpIpServer3 = "";
        private string _ntpIpServer4 = "";
        private string _daySaveTimeEnd = "";
        private string _daySaveTimeStart = "";
        /// <summary>
        /// Selects the command path: true allows only the JSON sendCommand, false allows only
        /// sendCommandOld. When false and no update is running, is1StationToRow marks the row as
        /// old firmware. The telegram constructor always sets it false.
        /// </summary>
        private bool _new = false;
        private bool _dataExchange = false;
        private bool _active = false;
        private bool _isRedundant = false;
        /// <summary>
        /// Only ever set to true, inside is1StationToRow; nothing here clears it.
        /// </summary>
        private bool _sameSubnet = false;
        private bool _swUpdate = false;
        /// <summary>
        /// These two flags are only read here, in is1StationToRow, where either one turns the row
        /// yellow.
        /// </summary>
        private bool _sameIpSb = false;
        private bool _sameIpAs = false;
        private uint _procUdpVersion = 0;
        private int _hours = 0;
        private int _minutes = 0;
        private int _seconds = 0;
        private int _day = 0;
        private int _month = 0;
        private int _year = 0;
        private bool _ntpStatic = false;
        private bool _ntpAuto = false;
        private bool _timeSyncPc = false;
        private int _timeZone = 0;

        private Is1Station _redundantIs1Station = null;
        /// <summary>
        /// Zero-based position; is1StationToRow shows it one-based.
        /// </summary>
        private int _index = 0;

        private bool _ethernetProtocol = false;

        /// <summary>
        /// Local addresses with their subnets. They are used for the subnet check and for one
        /// legacy send per address.
        /// </summary>
        private List<IpAddressSubnet> _ipAddressSubnetList = [];
        /// <summary>
        /// Local address that the JSON and log-file sockets bind to and join the multicast group
        /// on; a failed JSON send resets it to IPAddress.None.
        /// </summary>
        private System.Net.IPAddress _localIp = System.Net.IPAddress.None;

        /// <summary>
        /// These JsonPropertyName strings are the JSON keys. refreshData deserializes with default
        /// options, which match keys exactly, so renaming one silently drops that value.
        /// </summary>
        [JsonPropertyName("CPU serial number")]
        public string CpuSerialNumber { get => _cpuSerialNumber; set => _cpuSerialNumber = value; }
        [JsonPropertyName("Typestring")]
        public string Typestring { get => _typestring; set => _typestring = value; }
        [JsonPropertyName("Backplane serial number")]
        public string BplSerialNumber { get => _bplSerialNumber; set => _bplSerialNumber = value; }
        [JsonPropertyName("IP-SB address")]
        public string IpAddrSb { get => _ipAddrSb; set => _ipAddrSb = value; }
        [JsonPropertyName("Subnet mask-SB")]
        public string SubNetMaskSb { get => _subNetMaskSb; set => _subNetMaskSb = value; }
        [JsonPropertyName("Gateway-SB")]
        public string GatewaySb { get => _gatewaySb; set => _gatewaySb = value; }
        [JsonPropertyName("DHCP-SB")]
        public string DhcpSb { get => _dhcpSb; set => _dhcpSb = value; }
        [JsonPropertyName("IP-AS address")]
        public string IpAddrAs { get => _ipAddrAs; set => _ipAddrAs = value; }
        [JsonPropertyName("Subnet mask-AS")]
        public string SubNetMaskAs { get => _subNetMaskAs; set => _subNetMaskAs = value; }
        [JsonPropertyName("Gateway-AS")]
        public string GatewayAs { get => _gatewayAs; set => _gatewayAs = value; }
        [JsonPropertyName("DHCP-AS")]
        public string DhcpAs { get => _dhcpAs; set => _dhcpAs = value; }
        [JsonPropertyName("MAC-AS address")]
        public string MacAs { get => _macAs; set => _macAs = value; }
        [JsonPropertyName("Device name")]
        public string Name { get => _name; set => _name = value; }
        [JsonPropertyName("Protocol")]
        public string Protocol { get => _protocol; set => _protocol = value; }
        [JsonPropertyName("Slot")]
        public string Slot { get => _slot; set => _slot = value; }
        [JsonPropertyName("Software version")]
        public string SwVersion { get => _swVersion; set => _swVersion = value; }
        [JsonPropertyName("Hardware Revision")]
        public string HwRev { get => _hwRev; set => _hwRev = value; }
        [JsonPropertyName("New")]
        public bool New { get => _new; set => _new = value; }
        [JsonPropertyName("RS485 / Servicebus address")]
        public string SbAddr { get => _sbAddr; set => _sbAddr = value; }
        [JsonPropertyName("Redundancy")]
        public bool IsRedundant { get => _isRedundant; set => _isRedundant = value; }
        [JsonPropertyName("MAC-SB address")]
        public string MacSb { get => _macSb; set => _macSb = value; }
        [JsonPropertyName("Error Code")]
        public string Errors { get => _errors; set => _errors = value; }
        [JsonPropertyName("MAC-Debug address")]
        public string MacDbg { get => _macDbg; set => _macDbg = value; }
        [JsonPropertyName("MAC-Port 1 address")]
        public string MacP1 { get => _macP1; set => _macP1 = value; }
        [JsonPropertyName("MAC-Port 2 address")]
        public string MacP2 { get => _macP2; set => _macP2 = value; }
        [JsonPropertyName("OPC UA License")]
        public string OpcUaLicensed { get => _opcUaLicensed; set => _opcUaLicensed = value; }
        [JsonPropertyName("OPC UA Status")]
        public string OpcUaStatus { get => _opcUaStatus; set => _opcUaStatus = value; }
        [JsonPropertyName("Codesys License")]
        public string CodesysLicensed { get => _codesysLicensed; set => _codesysLicensed = value; }
        [JsonPropertyName("Codesys Status")]
        public string CodesysStatus { get => _codesysStatus; set => _codesysStatus = value; }
        [JsonPropertyName("EcoRT License")]
        public string EcoRtLicensed { get => _ecoRtLicensed; set => _ecoRtLicensed = value; }
        [JsonPropertyName("EcoRT Status")]
        public string EcoRtStatus { get => _ecoRtStatus; set => _ecoRtStatus = value; }
        /// <summary>
        /// Has no JsonPropertyName, so it is serialized under its C# name; its value comes from
        /// is1StationToRow.
        /// </summary>
        public bool SameSubnet { get => _sameSubnet; set => _sameSubnet = value; }
        [JsonPropertyName("Data Exchange")]
        public bool DataExchange { get => _dataExchange; set => _dataExchange = value; }
        [JsonPropertyName("CPU active")]
        public bool Active { get => _active; set => _active = value; }
        [JsonPropertyName("SW-Update")]
        public bool SwUpdate { get => _swUpdate; set => _swUpdate = value; }
        [JsonPropertyName("Redundant CPU serial number")]
        public string RedundantSerialNumber { get => _redundantSerialNumber; set => _redundantSerialNumber = value; }
        /// <summary>
        /// JsonIgnore keeps these out of the scan payload that prepareScan builds and out of
        /// deserialized replies.
        /// </summary>
        [JsonIgnore]
        internal Is1Station RedundantIs1Station { get => _redundantIs1Station; set => _redundantIs1Station = value; }
        [JsonIgnore]
        public string Rand { get => _rand; set => _rand = value; }
        [JsonIgnore]
        public bool SameIpSb { get => _sameIpSb; set => _sameIpSb = value; }
        [JsonIgnore]
        public bool SameIpAs { get => _sameIpAs; set => _sameIpAs = value; }
        [JsonPropertyName("ProcUDP Version")]
        public uint ProcUdpVersion { get => _procUdpVersion; set => _procUdpVersion = value; }
        [JsonPropertyName("NTP static enable")]
        public bool NtpStatic { get => _ntpStatic; set => _ntpStatic = value; }
        [JsonPropertyName("NTP auto enable")]
        public bool NtpAuto { get => _ntpAuto; set => _ntpAuto = value; }
        [JsonPropertyName("NTP server 1 IP address")]
        public string NtpIpServer1 { get => _ntpIpServer1; set => _ntpIpServer1 = value; }
        [JsonPropertyName("NTP server 2 IP address")]
        public string NtpIpServer2 { get => _ntpIpServer2; set => _ntpIpServer2 = value; }
        [JsonPropertyName("NTP server 3 IP address")]
        public string NtpIpServer3 { get => _ntpIpServer3; set => _ntpIpServer3 = value; }
        [JsonPropertyName("NTP server 4 IP address")]
        public string NtpIpServer4 { get => _ntpIpServer4; set => _ntpIpServer4 = value; }
        [JsonPropertyName("Time Sync with PC enable")]
        public bool TimeSyncPc { get => _timeSyncPc; set => _timeSyncPc = value; }
        [JsonPropertyName("Time zone")]
        public int TimeZone { get => _timeZone; set => _timeZone = value; }
        [JsonPropertyName("Daylight Saving Time End")]
        public string DaySaveTimeEnd { get => _daySaveTimeEnd; set => _daySaveTimeEnd = value; }
        [JsonPropertyName("Daylight Saving Time Start")]
        public string DaySaveTimeStart { get => _daySaveTimeStart; set => _daySaveTimeStart = value; }
        [JsonIgnore]
        public List<IpAddressSubnet> IPAddressSubnetList { get => _ipAddressSubnetList; set => _ipAddressSubnetList = value; }
        [JsonIgnore]
        public int Index { get => _index; set => _index = value; }
        [JsonPropertyName("Hours")]
        public int Hours { get => _hours; set => _hours = value; }
        [JsonPropertyName("Minutes")]
        public int Minutes { get => _minutes; set => _minutes = value; }
        [JsonPropertyName("Seconds")]
        public int Seconds { get => _seconds; set => _seconds = value; }
        [JsonPropertyName("Day")]
        public int Day { get => _day; set => _day = value; }
        [JsonPropertyName("Month")]
        public int Month { get => _month; set => _month = value; }
        [JsonPropertyName("Year")]
        public int Year { get => _year; set => _year = value; }
        [JsonIgnore]
        public bool EthernetProtocol { get => _ethernetProtocol; set => _ethernetProtocol = value; }
        [JsonIgnore]
        public IPAddress LocalIp { get => _localIp; set => _localIp = value; }

        /// <summary>
        /// Leaves every field at its initializer. prepareScan serializes such a blank instance as
        /// the scan payload, and JSON deserialization also goes through this constructor.
        /// </summary>
        public Is1Station()
        {

        }

        /// <summary>
        /// Parses a text telegram made of "Key: value" lines, one value per key; a line such as
        /// "Slot: 3" gives "3". Keys that are missing leave empty strings.
        /// </summary>
        public Is1Station(string is1Data)
        {
            _cpuSerialNumber = "";
            _macAs = "";
            _macSb = "";
            _macP1 = "";
            _macP2 = "";
            _macDbg = "";
            _name = "";
            _ipAddrSb = "";
            _subNetMaskSb = "";
            _gatewaySb = "";
            _dhcpSb = "";
            _ipAddrAs = "";
            _subNetMaskAs = "";
            _gatewayAs = "";
            _dhcpAs = "";
            _protocol = "";
            _sbAddr = "";
            _slot = "";
            _typestring = "";
            _swVersion = "";
            _hwRev = "";
            _bplSerialNumber = "";
            _errors = "";
            _rand = "";
            _opcUaLicensed = "unlicensed";
            _opcUaStatus = "Not available";
            _codesysLicensed = "unlicensed";
            _codesysStatus = "Not available";
            _ecoRtLicensed = "unlicensed";
            _ecoRtStatus = "Not available";
            _redundantSerialNumber = "";
            _ntpIpServer1 = "";
            _ntpIpServer2 = "";
            _ntpIpServer3 = "";
            _ntpIpServer4 = "";
            _daySaveTimeEnd = "";
            _daySaveTimeStart = "";
            _ipAddressSubnetList = [];
            _localIp = System.Net.IPAddress.None;

            // The raw serial is a run of three-digit decimal groups that decodeSerialNumber packs
            // into a number.
            _cpuSerialNumber = decodeSerialNumber(extractInfoFromTelegram(is1Data,"Serial No"));
            _macAs = extractInfoFromTelegram(is1Data, "MAC");
            // Dashes become colons, so "AA-BB" is stored as "AA:BB".
            if (_macAs.IsNotNullOrEmpty()) _macAs = _macAs.Replace("-",":");
            _name = extractInfoFromTelegram(is1Data, "Device Name");
            _ipAddrSb = extractInfoFromTelegram(is1Data, "IP-Addr Service");
            _subNetMaskSb = extractInfoFromTelegram(is1Data, "NetMask");
            _gatewaySb = extractInfoFromTelegram(is1Data, "Default Gateway");
            _dhcpSb = extractInfoFromTelegram(is1Data, "DHCP");
            // Kept in a local because it is also tested below to detect a running software update.
            string protoNr = extractInfoFromTelegram(is1Data, "PROTO_NR");
            // A missing PROTO_NR gives "unknown ()"; values 0 and 5, and any other unlisted value,
            // also fall through to unknown.
            switch (protoNr)
            {
                case "1":
                    _protocol = "PROFIBUS DP PNO";
                    break;
                case "2":
                    _protocol = "PROFIBUS DP SYNEDOR Offset 1";
                    break;
                case "3":
                    _protocol = "PROFIBUS DP SYNEDOR Offset 0";
                    break;
                case "4":
                    _protocol = "PROFINET";
                    break;
                case "6":
                    _protocol = "Modbus TCP";
                    break;
                case "7":
                    _protocol = "EtherNet/IP";
                    break;
                case "8":
                    _protocol = "Extended I/O";
                    break;
                default:
                    _protocol = $"unknown ({protoNr})";
                    break;
            }
            _ipAddrAs = extractInfoFromTelegram(is1Data, "PROTO_IP");
            _sbAddr = extractInfoFromTelegram(is1Data, "RS485");
            _slot = extractInfoFromTelegram(is1Data, "Slot");
            _typestring = extractInfoFromTelegram(is1Data, "Typestring");
            _swVersion = extractInfoFromTelegram(is1Data, "SW_REV");
            // An empty SW_REV together with protocol 0 marks an update in progress and overwrites
            // the device name. This must run before errCode2String, which picks its message table
            // from SwUpdate.
            if (_swVersion == "" && protoNr == "0")
            {
                _swUpdate = true;
                _name = "SW-Update running";
            }
            string hwRevStr = extractInfoFromTelegram(is1Data, "HW_REV");
            int hwRev = 0;
            // Convert.ToInt32 throws FormatException on a non-numeric HW_REV, and the exception
            // leaves the constructor.
            if (hwRevStr.IsNotNullOrEmpty()) hwRev = System.Convert.ToInt32(hwRevStr);
            // Printable ASCII codes 33 to 126 are shown as a letter, e.g. 65 gives "Rev A". Any
            // other value, or a missing HW_REV, leaves the revision blank.
            if ((hwRev >= 33) && (hwRev <= 126))
            {
                _hwRev = "Rev " + System.Convert.ToChar(hwRev);
            }
            else
            {
                _hwRev = string.Empty;
            }
            _bplSerialNumber = extractInfoFromTelegram(is1Data, "BplSerial");
            string errCodeStr = extractInfoFromTelegram(is1Data, "ErrCode");
            int errCode = 0;
            // A missing ErrCode counts as 0, so no error text is produced; a non-numeric ErrCode
            // throws here.
            if(errCodeStr.IsNotNullOrEmpty()) errCode = System.Convert.ToInt32(errCodeStr);
            _errors = errCode2String(errCode);
            // The second serial number is searched from the "Redundant Data" marker onward, so it
            // comes from the partner's block and not from the first "Serial No" line.
            if (is1Data.Contains("Redundant Data"))
            {
                _isRedundant = true;
                _redundantSerialNumber = decodeSerialNumber(extractInfoFromTelegram(is1Data, "Serial No", is1Data.IndexOf("Redundant Data")));
            }
            _rand = extractInfoFromTelegram(is1Data, "RAND");
            // Telegram-built stations always use the legacy text command path.
            _new = false;
        }

        /// <summary>
        /// Finds the first occurrence of prefix at or after startPosition and returns the rest of
        /// that line, trimmed. A null or empty prefix returns the whole telegram unchanged.
        /// </summary>
        private string extractInfoFromTelegram(string telegram, string prefix, int startPosition = 0)
        {
            string rVal = telegram;
            if (!string.IsNullOrEmpty(prefix))
            {
                // This is a plain substring search, so a prefix that also appears earlier inside
                // another key or value matches there first.
                int index = telegram.IndexOf(prefix, startPosition);
                if (index >= 0)
                {
                    rVal = telegram.Substring(index + prefix.Length);
                    // The value must be followed by '\n': when IndexOf returns -1, the range end
                    // is invalid and the slice throws.
                    rVal = rVal[..rVal.IndexOf('\n')];
                    rVal = rVal.Trim(new char[] { '\t',':',' ' }); // remove leading and tailing ' ' and ':'
                }
                else
                {
                    // A missing key gives an empty string, never null, so callers compare against
                    // "" or use IsNotNullOrEmpty.
                    rVal = string.Empty;
                }
            }
            return rVal;
        }

        /// <summary>
        /// Reads five three-digit decimal groups from the first 15 characters; a shorter non-empty
        /// string makes Array.Copy throw.
        /// </summary>
        private string decodeSerialNumber(string serialNumber)
        {
            if (String.IsNullOrEmpty(serialNumber))
            {
                return "";
            }
            char[] digits = new char[4];
            uint sn_hi = 0, sn_lo = 0;
            int shift = 0;

            char[] sn = serialNumber.ToCharArray();

            // The first three groups are shifted into bits 16, 8 and 0 of sn_hi.
            shift = 2;
            for (int i = 0; i < 3; i++)
            {
                Array.Copy(sn, i * 3, digits, 0, 3);
                digits[3] = '\0';
                sn_hi += uint.Parse(new string(digits)) << (shift * 8);
                shift--;
            }
            shift = 1;
            // The last two groups are shifted into bits 8 and 0 of sn_lo.
            for (int i = 3; i < 5; i++)
            {
                Array.Copy(sn, i * 3, digits, 0, 3);
                digits[3] = '\0';
                sn_lo |= uint.Parse(new string(digits)) << (shift * 8);
                shift--;
            }
            // Example: "000000001000002" gives sn_hi = 1 and sn_lo = 2, which format as "1" +
            // "0002" = "10002" and pad to "00000010002".
            return $"{sn_hi}{sn_lo:D4}".PadLeft(11, '0');
        }

        /// <summary>
        /// Fills a grid row with this station's values, then sets the row colour, tooltip and
        /// context menu from the status flags. Later checks overwrite the background set by earlier
        /// ones, so red (errors) beats yellow (duplicate IP), which beats grey (outside subnet),
        /// which beats orange (old firmware). The tooltip collects every message.
        /// </summary>
        public void is1StationToRow(ref DataGridViewRow row)
        {
            // Index 0 gives "  1"; a redundant station in Slot "2" shows "  1.2".
            string displayIndex = (Index + 1).ToString().PadLeft(3);
            if (IsRedundant == true)
            {
                displayIndex += "." + Slot; // only visible if redundant
            }
            // SetValues fills the cells in column order, so this array order must match the grid's
            // columns.
            string[] rowData = {
                displayIndex,
                CpuSerialNumber, MacAs, Name, IpAddrSb, SubNetMaskSb, GatewaySb,
                DhcpSb, Protocol, IpAddrAs, SbAddr, Slot, Typestring, SwVersion,
                HwRev, BplSerialNumber
            };
            row.SetValues(rowData);
            row.Height = 30;
            string tooltip = String.Empty;

            if ((New == false) && (SwUpdate == false))
            {
                // mark row if firmware version does not support new functions
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Orange;
                tooltip += "Limited functionality due to old Firmware version!\n";
            }
            // The first local address whose IsInSameSubnet accepts IpAddrSb sets the flag. With an
            // empty list the flag keeps its earlier value, which starts as false and turns the row
            // grey.
            foreach (IpAddressSubnet ipSubnet in IPAddressSubnetList)
            {
                if (ipSubnet.IsInSameSubnet(IpAddrSb))
                {
                    _sameSubnet = true;
                    break;
                }
            }
            if (SameSubnet == false)
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Gray;
                tooltip += "IP-SB address outside your subnet. You will not be able to access the webserver.\n";
            }
            if (SameIpSb == true)
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                tooltip += "IP-SB is used on another device!\n";
            }
            if (SameIpAs == true)
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                tooltip += "IP-AS is used on another device!\n";
            }
            // Errors already ends each message with '\n', so it is appended to the tooltip as is.
            if (Errors != "")
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                tooltip += Errors;
            }
            if (SwUpdate == true)
            {
                row.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Italic);
            }
            // A new menu is created on every call and replaces any menu the row had.
            ContextMenuStrip contextMenu = new();
            ToolStripMenuItem ctxCopy = new()
            {
                Text = "Copy to Clipboard",
                Name = "copy"
            };


            contextMenu.Items.Add(ctxCopy);

            ToolStripMenuItem ctxWebserver = new()
            {
                Text = "Open webserver",
                Name = "webserver"
            };
            contextMenu.Items.Add(ctxWebserver);

            row.ContextMenuStrip = contextMenu;

            // Every cell gets the same tooltip, so hovering anywhere on the row shows all
            // messages.
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.ToolTipText = tooltip;
            }
        }

        /// <summary>
        /// Builds the UTF-8 JSON scan command. Its data is a blank station serialized with its
        /// default values. Public fields are included, but private fields and JsonIgnore properties
        /// are not. target is "FFFF" unless a serial number is given.
        /// </summary>
        public static byte[] prepareScan(string target = "FFFF")
        {
            Is1Station is1Station = new Is1Station();
            JsonSerializerOptions options = new()
            {
                IncludeFields = true,
            };
            JsonElement jsonData = JsonSerializer.SerializeToElement(is1Station, options);
            cmdStruct cmd = new cmdStruct { cmd = is1Cmds.Scan, data = jsonData, target = target };
            string json = JsonSerializer.Serialize(cmd, options);
            return Encoding.UTF8.GetBytes(json);
        }
        /// <summary>
        /// Re-scans this station alone and copies the changeable settings from the reply, such as
        /// network, licenses, NTP, clock and run state. Identity fields such as serial number, MAC,
        /// type and versions stay untouched.
        /// </summary>
        public void refreshData()
        {
            try
            { 
                // Calls the byte-level sendCommand directly, which skips the New check and the
                // empty-reply retries of the public overload.
                byte[] data = prepareScan(CpuSerialNumber);
                JsonElement recElem = sendCommand(data, is1Cmds.Scan);
                // A timeout reply is the JSON string "" and a failed send is an undefined element;
                // both make Deserialize throw, and the catch below passes the exception on
                // unchanged.
                Is1Station newIs1Station = JsonSerializer.Deserialize<Is1Station>(recElem);
                if (newIs1Station != null)
                {
                    Name = newIs1Station.Name;
                    IpAddrSb = newIs1Station.IpAddrSb;
                    SubNetMaskSb = newIs1Station.SubNetMaskSb;
                    GatewaySb = newIs1Station.GatewaySb;
                    DhcpSb = newIs1Station.DhcpSb;
                    IpAddrAs = newIs1Station.IpAddrAs;
                    SubNetMaskAs = newIs1Station.SubNetMaskAs;
                    GatewayAs = newIs1Station.GatewayAs;
                    DhcpAs = newIs1Station.DhcpAs;
                    CodesysLicensed = newIs1Station.CodesysLicensed;
                    CodesysStatus = newIs1Station.CodesysStatus;
                    EcoRtLicensed = newIs1Station.EcoRtLicensed;
                    EcoRtStatus = newIs1Station.EcoRtStatus;
                    OpcUaLicensed = newIs1Station.OpcUaLicensed;
                    OpcUaStatus = newIs1Station.OpcUaStatus;
                    NtpStatic = newIs1Station.NtpStatic;
                    NtpAuto = newIs1Station.NtpAuto;
                    NtpIpServer1 = newIs1Station.NtpIpServer1;
                    NtpIpServer2 = newIs1Station.NtpIpServer2;
                    NtpIpServer3 = newIs1Station.NtpIpServer3;
                    NtpIpServer4 = newIs1Station.NtpIpServer4;
                    TimeSyncPc = newIs1Station.TimeSyncPc;
                    TimeZone = newIs1Station.TimeZone;
                    DaySaveTimeStart = newIs1Station.DaySaveTimeStart;
                    DaySaveTimeEnd = newIs1Station.DaySaveTimeEnd;
                    Hours = newIs1Station.Hours;
                    Minutes = newIs1Station.Minutes;
                    Seconds = newIs1Station.Seconds;
                    Day = newIs1Station.Day;
                    Month = newIs1Station.Month;
                    Year = newIs1Station.Year;
                    Active = newIs1Station.Active;
                    DataExchange = newIs1Station.DataExchange;
                }       
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends cmd with data to this station and returns the reply's Data element. It does
        /// nothing and returns a default (Undefined) element unless New is true.
        /// </summary>
        public JsonElement sendCommand(is1Cmds cmd, JsonElement data)
        {
            JsonElement answer = new JsonElement();
            if (New == true)
            {
                cmdStruct cmdObj = new()
                {
                    cmd = cmd,
                    data = data,
                    target = CpuSerialNumber
                };
                JsonSerializerOptions options = new()
                {
                    IncludeFields = true,
                };
                string jsonString = JsonSerializer.Serialize(cmdObj, options);
                byte[] sendBytes = Encoding.UTF8.GetBytes(jsonString);
                // The send runs on a pool task, but the caller blocks until it finishes.
                Task t = Task.Run(() => answer = sendCommand(sendBytes, cmd));
                t.Wait();
                // An empty JSON string means receiveResponse timed out, so the command is
                // repeated. With one attempt plus four retries, a silent station blocks about 15
                // s. A failed send returns Undefined and is not retried.
                uint retries = 4;
                while ((answer.ValueKind == JsonValueKind.String) && (string.IsNullOrEmpty(answer.GetString())) && (retries > 0))
                {
                    t = Task.Run(() => answer = sendCommand(sendBytes, cmd));
                    t.Wait();
                    retries--;
                }
            }
            return answer;
        }

        /// <summary>
        /// Compresses, encrypts and multicasts one datagram, then waits up to 3 s for the matching
        /// decrypted reply. Any exception resets _localIp and returns a default element.
        /// </summary>
        private JsonElement sendCommand(byte[] sendBytes, is1Cmds cmd)
        {
            JsonElement recData = new();
            try
            {
                byte[] compressedData = Compression.compress(sendBytes);
                // The same cipher instance is passed to receiveResponse to decrypt the reply, so
                // it is disposed only after the receiver has finished.
                AesCtr256 aesCtr256 = new AesCtr256(hash);
                aesCtr256.encrypt(out byte[] cipherData, compressedData);

                // Port 0 lets the OS pick an ephemeral port on the chosen local address.
                IPEndPoint local = new(_localIp, 0);
                UdpClient udpClient = new(local);

                var cancelTokenSource = new CancellationTokenSource();
                cancelTokenSource.CancelAfter(3000);
                CancellationToken cancelToken = cancelTokenSource.Token;

                // The receiver starts first and sends only after a 50 ms pause, so the multicast
                // join happens before a fast reply can arrive.
                Task rxTask = Task.Run(() => recData = receiveResponse(ref aesCtr256, ref udpClient, cmd, cancelToken));
                Task.Delay(50).Wait();
                udpClient.Send(cipherData, cipherData.Length, Is1MulticastEndpoint);

                // Exceptions from the receiver are discarded here; recData then keeps whatever it
                // already held.
                try
                {
                    rxTask.Wait();
                }
                catch
                {

                }
                aesCtr256.Dispose();
                udpClient.Close();
                udpClient.Dispose();
            }
            catch (Exception)
            {
                // A failure such as binding to an unusable local address clears the address.
                _localIp = IPAddress.None;
            }
            return recData;
        }

        /// <summary>
        /// Legacy command path, which returns empty for stations with New true. The same text
        /// telegram is sent from every local address at once, and the answer from whichever send
        /// finishes first is returned, even if that one got no reply. An empty address list makes
        /// WaitAny throw.
        /// </summary>
        public string sendCommandOld(string cmd, string responsePrefix)
        {
            if (New == true)
            {
                return string.Empty;
            }
            // The telegram carries a fixed header line, this station's IP-SB address, its RAND
            // value and the command, each ended by '\n'.
            byte[] sendBytes = Encoding.UTF8.GetBytes($"SynedorELNENEX\n\n{IpAddrSb}\nRAND: {Rand}\n {cmd}\n");
            string[] answers = new string[IPAddressSubnetList.Count];
            List<Task> tasks = [];
            foreach (IpAddressSubnet ipSubnet in IPAddressSubnetList)
            {
                // Each task writes into the slot at its address's position in the list, so
                // WaitAny's index selects the matching answer.
                Task t = Task.Run(() => answers[IPAddressSubnetList.IndexOf(ipSubnet)] = sendCommandOld(ipSubnet.ipAddress, sendBytes, responsePrefix));
                tasks.Add(t);
            }
            int result = Task.WaitAny([.. tasks]);
            return answers[result];
        }

        /// <summary>
        /// Binds to the given local address, broadcasts the telegram, and returns the first reply
        /// containing responsePrefix, or empty after 3 s or on any error.
        /// </summary>
        private string sendCommandOld(IPAddress ip, byte[] sendBytes, string responsePrefix)
        {
            string response = string.Empty; //answer
            try
            {
                // The fixed source port means a second concurrent send on the same address fails
                // to bind and returns empty.
                IPEndPoint local = new(ip, 9801);
                UdpClient udpClient = new(local);

                var cancelTokenSource = new CancellationTokenSource();
                cancelTokenSource.CancelAfter(3000);
                CancellationToken cancelToken = cancelTokenSource.Token;

                // The receiver starts 50 ms before the broadcast so a quick reply is not missed.
                Task rxTask = Task.Run(() => response = receiveResponseOld(ref udpClient, responsePrefix, cancelToken));
                Task.Delay(50).Wait();
                udpClient.Send(sendBytes, sendBytes.Length, Is1BroadcastEndpoint);
                try
                {
                    rxTask.Wait();
                }
                catch
                {

                }
                udpClient.Close();
                udpClient.Dispose();
            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        /// Loops until it gets a reply for this station and command, or until the token cancels.
        /// Each Receive waits at most 300 ms, so cancellation is noticed within about that time.
        /// </summary>
        private JsonElement receiveResponse(ref AesCtr256 aesCtr256, ref UdpClient udpClient, is1Cmds cmd, CancellationToken cancellationToken)
        {
            udpClient.JoinMulticastGroup(Is1MulticastAddress, LocalIp);
            udpClient.Client.ReceiveTimeout = 300;
            bool found = false;
            JsonElement result = new();
            while (!found)
            {
                try
                {
                    // Receive overwrites this endpoint with the actual sender, so it does not
                    // filter by address. An unparsable IpAddrSb throws on every pass, and the loop
                    // then runs until it times out.
                    IPEndPoint remoteEp = new IPEndPoint(IPAddress.Parse(IpAddrSb), Is1MulticastEndpoint.Port);
                    Byte[] data = udpClient.Receive(ref remoteEp);

                    aesCtr256.decrypt(out byte[] decrypted, data);
                    byte[] unData = Compression.decompress(decrypted);

                    JsonElement reply = JsonDocument.Parse(Encoding.UTF8.GetString(unData)).RootElement;
                    // Replies are accepted by content: Target must equal this station's serial
                    // number and Cmd must equal the command sent.
                    string target = JsonSerializer.Deserialize<string>(reply.GetProperty("Target"));
                    JsonElement replyCmd = reply.GetProperty("Cmd");
                    is1Cmds? receivedCmd = JsonSerializer.Deserialize<is1Cmds>(replyCmd);
                    if (target == CpuSerialNumber)
                    {
                        if (receivedCmd == cmd)
                        {
                            result = reply.GetProperty("Data");
                            found = true;
                        }
                    }
                }
                catch
                {
                    // Receive timeouts and datagrams that fail to decrypt, decompress or parse are
                    // ignored and the loop goes on.
                    found = false;
                }
                try
                {
                    if (!found)
                        cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    found = true;
                    // The empty JSON string is the timeout marker that the public sendCommand
                    // retries on.
                    result = JsonSerializer.SerializeToElement(string.Empty);
                }
                
            }
            return result;
        }

        /// <summary>
        /// Asks for a log file on the given port and waits up to 20 s for the whole transfer. If
        /// the receiver fails or times out, the exception leaves this method and logfile is not
        /// assigned.
        /// </summary>
        public void requestLogFile(out List<byte> logfile, int port)
        {
            try
            {
                var cancelTokenSource = new CancellationTokenSource();
                cancelTokenSource.CancelAfter(20000);
                CancellationToken cancelToken = cancelTokenSource.Token;

                List<byte> answer = new List<byte>();

                IPEndPoint local = new(_localIp, 0);
                UdpClient udpClient = new(local);

                // The receiver's out value is written to the captured local, which is read after
                // the task ends.
                Task rxTask = Task.Run(() => receiveLogFile(ref udpClient, port, cancelToken, out answer));
                IPEndPoint multicastEndpoint = new(Is1MulticastAddress, port);
                // The fixed request message is sent twice, 50 ms apart.
                string message = "123456\0";
                byte[] sendBytes = Encoding.UTF8.GetBytes(message);
                udpClient.Send(sendBytes, sendBytes.Length, multicastEndpoint);
                Thread.Sleep(50);
                udpClient.Send(sendBytes, sendBytes.Length, multicastEndpoint);

                // The socket is closed even when the receiver throws.
                try
                {
                    rxTask.Wait();
                }
                finally
                {
                    udpClient.Close();
                    udpClient.Dispose();
                }
                logfile = answer;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Each datagram starts with a four-byte sequence index in machine byte order. Index 0
        /// carries the total data length in bytes 4 to 7, and each later index carries payload
        /// after its index.
        /// </summary>
        private void receiveLogFile(ref UdpClient udpClient, int port, CancellationToken cancellationToken, out List<byte> logfile)
        {
            uint waitindex = 0;
            List<byte> buffer = new List<byte>();
            uint datalen = 0;
            udpClient.JoinMulticastGroup(Is1MulticastAddress, _localIp);
            udpClient.Client.ReceiveTimeout = 300;
            // First phase: waits for the header. Timeouts and unexpected indices are swallowed
            // here, so only the 20 s token ends the wait.
            while (datalen == 0)
            {
                try
                {
                    IPEndPoint remoteEp = new IPEndPoint(IPAddress.Parse(IpAddrSb), port);
                    Byte[] data = udpClient.Receive(ref remoteEp);

                    uint index = System.BitConverter.ToUInt32(data, 0);
                    if (index == waitindex)
                    {
                        waitindex++;
                        datalen = System.BitConverter.ToUInt32(data, 4);
                    }
                    else if (index == (waitindex - 1))
                    {
                        // A repeat of the previous index is skipped. Before the header arrives,
                        // waitindex - 1 wraps to uint.MaxValue. This continue also skips the
                        // cancellation check.
                        continue;
                    }
                    else
                    {
                        // This is thrown only to reach the catch below, which keeps waiting.
                        throw new OperationCanceledException("Operation canceled");
                    }
                }
                catch (Exception)
                {
                    // A header that announces length 0 also keeps the loop running, with waitindex
                    // already advanced.
                    datalen = 0;
                }
                try
                {
                    // The rethrow lets the cancellation reach requestLogFile.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
            }

            // Second phase: appends payloads in strict index order. For example, after a header
            // announcing 2500 bytes, packets 1, 2, 3 and so on are appended until at least 2500
            // bytes have been collected.
            while (buffer.Count < datalen)
            {
                try
                {
                    IPEndPoint remoteEp = new IPEndPoint(IPAddress.Parse(IpAddrSb), port);
                    Byte[] data = udpClient.Receive(ref remoteEp);
                    uint index = System.BitConverter.ToUInt32(data, 0);
                    if (index == waitindex)
                    {
                        waitindex++;
                        // Only the four index bytes are removed, so the buffer can end up longer
                        // than datalen and is not trimmed.
                        List<byte> lData = data.ToList();
                        lData.RemoveRange(0, 4);
                        buffer.AddRange(lData);
                    }
                    else if (index == (waitindex - 1))
                    {
                        // A repeated packet, such as a second copy of the header, is skipped.
                        continue;
                    }
                    else
                    {
                        // An index that is neither expected nor a repeat aborts the whole
                        // transfer. A receive timeout in this phase aborts it too.
                        throw new OperationCanceledException("Operation canceled");
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
            }
            logfile = buffer;
        }

        /// <summary>
        /// Returns the first datagram that contains responsePrefix, decoded as ASCII, or empty once
        /// the token cancels. Each Receive waits at most 200 ms.
        /// </summary>
        private string receiveResponseOld(ref UdpClient udpClient, string responsePrefix, CancellationToken cancellationToken)
        {
            string result = string.Empty;
            udpClient.Client.ReceiveTimeout = 200;
            bool found = false;
            // This is parsed outside the try, so an invalid IpAddrSb throws out of the receiver
            // task. The caller swallows that exception and returns empty.
            IPEndPoint remoteEp = new IPEndPoint(IPAddress.Parse(IpAddrSb), Is1BroadcastEndpoint.Port);
            while (!found)
            {
                try
                {
                    Byte[] data = udpClient.Receive(ref remoteEp);
                    string telegram = Encoding.ASCII.GetString(data);

                    if (telegram.Contains(responsePrefix))
                    {
                        // Newlines and NUL bytes are stripped from both ends.
                        result = telegram.Trim(['\n', '\0']);
                        found = true;
                    }
                }
                catch
                {
                    found = false;
                }
                try
                {
                    // Cancellation is checked on every pass, including the one that found a match,
                    // so a match that arrives after the deadline is discarded.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    found = true;
                    result = string.Empty;
                }
            }
            // The receiver closes the client itself; the calling sendCommandOld closes it again
            // afterwards.
            udpClient.Close();
            udpClient.Dispose();
            return result;
        }


        /// <summary>
        /// Turns the status code into newline-terminated messages. During a software update it is a
        /// plain code; otherwise it is a bit mask.
        /// </summary>
        private string errCode2String(int errCode)
        {
            string result = string.Empty;
            if (SwUpdate == true)
            {
                // During an update, 0 means no error, any value of 4 or less (including negatives)
                // means the file system is corrupt, 5 means the boot count was reached, and
                // anything else is shown as a raw number.
                if (errCode == 0)
                {
                    result += string.Empty;
                }
                else if (errCode <= 4)
                {
                    result += "File system is corrupt! Please load a valid firmware File!\n";
                }
                else if (errCode == 5)
                {
                    result += "Maximum boot count reached. Please load a valid firmware File!\n";
                }
                else
                {
                    result += $"Error code: {errCode}\n";
                }
            }
            else
            {
                // Each set bit adds its own line; 0x41 (65) gives "CPU temperature too low" and
                // "Wrong CPU Slot".
                if ((errCode & 0x01) > 0)
                {
                    result += "CPU temperature too low\n";
                }
                if ((errCode & 0x02) > 0)
                {
                    result += "CPU temperature too high\n";
                }
                if ((errCode & 0x04) > 0)
                {
                    result += "Socket temperature too low\n";
                }
                if ((errCode & 0x08) > 0)
                {
                    result += "Socket temperature too high\n";
                }
                if ((errCode & 0x0010) > 0)
                {
                    result += "Invalid protocol change during normal operation\n";
                }
                if ((errCode & 0x20) > 0)
                {
                    result += "Invalid servicebus address change during normal operation\n";
                }
                if ((errCode & 0x40) > 0)
                {
                    result += "Wrong CPU Slot\n";
                }
                if ((errCode & 0x80) > 0)
                {
                    result += "Address chip not running\n";
                }
                if ((errCode & 0x0100) > 0)
                {
                    result += "BPL controller not running\n";
                }
                if ((errCode & 0x0200) > 0)
                {
                    result += "Error in FPGA Socket Controller\n";
                }
                if ((errCode & 0x0400) > 0)
                {
                    result += "Error in Socket File System\n";
                }
                if ((errCode & 0x0800) > 0)
                {
                    result += "Overcurrent\n";
                }
                if ((errCode & 0x1000) > 0)
                {
                    result += "Could not get DHCP address\n";
                }
                if ((errCode & 0x2000) > 0)
                {
                    result += "Parameter for Redundant Power Module missing\n";
                }
                // This tests the whole value and not a bit, so lower bits are still decoded as
                // well: 0x4002 (16386) gives "CPU temperature too high" plus "Error code: 16386".
                if (errCode >= 0x4000)
                {
                    result += $"Error code: {errCode}\n";
                }
            }
            return result;
        }
    }
}
