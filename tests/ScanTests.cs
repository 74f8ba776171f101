/*
 * Checks how a station is read from a plain-text scan telegram, and how a list of stations is
 * prepared for the grid. Preparing means pairing redundant partners, marking stations outside the
 * subnet, applying protocol rules to IP-AS, flagging shared addresses, sorting by IP and
 * numbering. telegram builds the text one field per line, and station builds a station directly
 * with New set. The list steps run in a fixed sequence, because the sort and the numbering read
 * the pairing that the earlier steps set.
 */
using System.Net;

namespace TaltaVo.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// extra is inserted just before the RAND line, which lets a test add a redundant partner
        /// block.
        /// </summary>
        internal static string telegram(string serial, string ip, string protoNr, string swRev, string errCode, string hwRev = "67", string extra = "")
        {
            return $"Serial No: {serial}\nMAC: 00-1B-2C-00-04-01\nDevice Name: pump\nIP-Addr Service: {ip}\nNetMask: 255.255.255.0\n" +
                $"Default Gateway: 10.98.0.1\nDHCP: Disabled\nPROTO_NR: {protoNr}\nPROTO_IP: 10.98.0.120\nRS485: 1\nSlot: 1\n" +
                $"Typestring: CPU 2000\nSW_REV: {swRev}\nHW_REV: {hwRev}\nBplSerial: BP000104\nErrCode: {errCode}\n{extra}RAND: 123456\n";
        }

        [Fact]
        public void PlainTextTelegramIsDecoded()
        {
            // PROTO_NR 4 gives PROFINET, the dashes of the MAC become colons, and ErrCode 3 gives
            // the two temperature messages.
            Is1Station station = new(telegram("000001002003004", "10.98.0.20", "4", "V1.0.25-0010", "3"));
            Assert.Equal("00002580772", station.CpuSerialNumber);
            Assert.Equal("00:1B:2C:00:04:01", station.MacAs);
            Assert.Equal("pump", station.Name);
            Assert.Equal("10.98.0.20", station.IpAddrSb);
            Assert.Equal("PROFINET", station.Protocol);
            Assert.Equal("Rev C", station.HwRev);
            Assert.Equal("CPU temperature too low\nCPU temperature too high\n", station.Errors);
            Assert.Equal("123456", station.Rand);
            // A station built from a telegram has New false.
            Assert.False(station.New);
            Assert.False(station.SwUpdate);
            Assert.False(station.IsRedundant);

            // PROTO_NR 9 has no name and ErrCode 0 gives no errors. The second "Serial No" follows
            // "Redundant Data", so it becomes the partner's serial while CpuSerialNumber keeps the
            // first one.
            Is1Station other = new(telegram("000001002003004", "10.98.0.21", "9", "V1.0.22-0004", "0", "10", "Redundant Data\nSerial No: 000001002003005\n"));
            Assert.Equal("unknown (9)", other.Protocol);
            Assert.Equal("", other.HwRev);
            Assert.Equal("", other.Errors);
            Assert.True(other.IsRedundant);
            Assert.Equal("00002580773", other.RedundantSerialNumber);
            Assert.Equal("00002580772", other.CpuSerialNumber);

            // An empty SW_REV marks a running update and replaces the device name.
            Is1Station update = new(telegram("000001002003006", "10.98.0.22", "0", "", "5"));
            Assert.True(update.SwUpdate);
            Assert.Equal("SW-Update running", update.Name);
            Assert.Equal("Maximum boot count reached. Please load a valid firmware File!\n", update.Errors);

            // Without a HW_REV line, HwRev is empty.
            Is1Station noHwRev = new(telegram("000001002003007", "10.98.0.23", "6", "V1.0.25-0010", "0").Replace("HW_REV: 67\n", ""));
            Assert.Equal(new[] { "00002580775", "" }, new[] { noHwRev.CpuSerialNumber, noHwRev.HwRev });
        }

        private static Is1Station station(string serial, string ipSb, string protocol = "Modbus TCP", string ipAs = "", string slot = "1", string partner = "")
        {
            // IsRedundant follows from whether a partner serial is given.
            return new Is1Station { New = true, CpuSerialNumber = serial, IpAddrSb = ipSb, Protocol = protocol, IpAddrAs = ipAs, Slot = slot, IsRedundant = partner != "", RedundantSerialNumber = partner };
        }

        [Fact]
        public void StationsAreCheckedSortedAndShownInMainWindowsOrder()
        {
            Is1Station slot1 = station("R1", "10.98.0.30", ipAs: "10.98.0.130", partner: "R2");
            Is1Station slot2 = station("R2", "10.98.0.5", ipAs: "10.98.0.105", slot: "2", partner: "R1");
            Is1Station profinetA = station("A", "10.98.0.10", "PROFINET", "0.0.0.0");
            Is1Station profinetB = station("B", "10.98.0.9", "PROFINET", "0.0.0.0");
            Is1Station serial = station("G", "10.98.0.11", "PROFIBUS DP PNO", "10.98.0.10");
            Is1Station old = new(telegram("000001002003004", "10.98.0.20", "1", "V1.0.25-0010", "3"));
            Is1Station sameIp = station("E", "10.98.0.20", ipAs: "10.98.0.120");
            // Its partner "GONE" is not in the list.
            Is1Station lostPartner = station("H", "10.98.0.40", ipAs: "10.98.0.140", partner: "GONE");
            Is1Station outside = station("F", "10.98.1.30", ipAs: "10.98.1.130");
            List<Is1Station> stations = new() { outside, profinetA, old, slot1, serial, lostPartner, sameIp, profinetB, slot2 };
            List<Constants.IpAddressSubnet> selectedIps = new() { new() { ipAddress = IPAddress.Parse("10.98.0.1"), subnetMask = IPAddress.Parse("255.255.255.0") } };

            stations.SetRedundantIs1Station();
            stations.SetIpAdressSubnetList(selectedIps);
            stations.SetEthernetProtocol();
            stations.SetIpAs();
            stations.CheckSameIp();
            stations.Sort(new SortByIp());
            stations.SetIndices();

            Assert.Equal(new[] { slot1, slot2, profinetB, profinetA, serial }, stations.Take(5));
            Assert.Equal(new[] { old, sameIp }.OrderBy(x => x.CpuSerialNumber), stations.Skip(5).Take(2).OrderBy(x => x.CpuSerialNumber));
            // lostPartner sorts at .40, and the out-of-subnet station comes last.
            Assert.Equal(new[] { lostPartner, outside }, stations.Skip(7));
            // A partner that is missing from the list clears IsRedundant.
            Assert.False(lostPartner.IsRedundant);
            // IP-AS is cleared for the PROFIBUS station.
            Assert.Equal("", serial.IpAddrAs);
            Assert.False(profinetA.SameIpSb || profinetA.SameIpAs || profinetB.SameIpAs);

            using DataGridView grid = new();
            // is1StationToRow fills 16 cells, as the next assertion lists.
            for (int i = 0; i < 16; i++) grid.Columns.Add($"c{i}", $"c{i}");
            Dictionary<Is1Station, DataGridViewRow> rows = stations.ToDictionary(x => x, x =>
            {
                DataGridViewRow row = new();
                row.CreateCells(grid);
                x.is1StationToRow(ref row);
                return row;
            });

            // The pair shares number 1 and adds its slot as ".1" or ".2".
            Assert.Equal(new object[] { "  1.1", "R1", "", "", "10.98.0.30", "", "", "", "Modbus TCP", "10.98.0.130", "", "1", "", "", "", "" },
                rows[slot1].Cells.Cast<DataGridViewCell>().Select(x => x.Value));
            Assert.Equal("  1.2", rows[slot2].Cells[0].Value);
            Assert.Equal("  2", rows[profinetB].Cells[0].Value);
            // The pair takes 1, then B, A, serial, the two .20 stations and lostPartner take 2 to
            // 7, so the last station gets 8.
            Assert.Equal("  8", rows[outside].Cells[0].Value);
            Assert.Equal(Color.Empty, rows[profinetA].DefaultCellStyle.BackColor);
            // Red wins over yellow for old because of its old firmware, and its tooltip lists that
            // first, then the shared IP-SB, then its errors.
            Assert.Equal(Color.Red, rows[old].DefaultCellStyle.BackColor);
            Assert.Equal("Limited functionality due to old Firmware version!\nIP-SB is used on another device!\nCPU temperature too low\nCPU temperature too high\n",
                rows[old].Cells[3].ToolTipText);
            Assert.Equal(Color.Yellow, rows[sameIp].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Gray, rows[outside].DefaultCellStyle.BackColor);
            Assert.Equal("IP-SB address outside your subnet. You will not be able to access the webserver.\n", rows[outside].Cells[0].ToolTipText);
            // Even the gray row keeps its copy and webserver menu entries.
            Assert.Equal(new[] { "copy", "webserver" }, rows[outside].ContextMenuStrip!.Items.Cast<ToolStripItem>().Select(x => x.Name));

            // A station that uses the pair's lower address stands between the partners, and the
            // numbers after the pair still follow on.
            Is1Station first = station("P1", "10.98.0.50", partner: "P2");
            Is1Station between = station("X", "10.98.0.50");
            Is1Station second = station("P2", "10.98.0.60", slot: "2", partner: "P1");
            Is1Station last = station("Y", "10.98.0.70");
            List<Is1Station> split = new() { first, between, second, last };
            split.SetRedundantIs1Station();
            split.Sort(new SortByIp());
            split.SetIndices();

            Assert.Equal(new[] { first, between, second, last }, split);
            // The partners share Index 0 around "between", and the numbers go on at 2 after the
            // pair.
            Assert.Equal(new[] { 0, 1, 0, 2 }, split.Select(x => x.Index));
        }
    }
}
