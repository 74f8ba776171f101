/*
 * Finds stations on the local network over UDP and lists them in a grid from which a station's
 * settings can be opened. btnScan_Click starts two threads per selected adapter: one sends an
 * encrypted, compressed request to the multicast endpoint, the other sends a plain-text request by
 * broadcast. Replies arrive through asynchronous receive callbacks on pool threads, which append
 * them to shared lists under locks. Once all threads are joined, the replies are decoded into
 * Is1Station objects, de-duplicated by CPU serial number, post-processed, sorted and turned into
 * grid rows. Window size and column widths are saved to and restored from the registry through
 * RegEdit.
 */
namespace TaltaVo
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.Json;
    using System.Threading;
    using System.Windows.Forms;
    using static Constants;

    public partial class MainWindow : Form
    {
        /// <summary>
        /// Raw encrypted replies. The list runs in parallel with responseAdapters: entry i of one
        /// belongs to entry i of the other, and ReceiveCallback adds both inside one lock to keep
        /// them aligned.
        /// </summary>
        private readonly List<byte[]> responses = new();
        private readonly List<IPAddress> responseAdapters = new();
        /// <summary>
        /// ASCII replies to the plain-text request. ReceiveCallbackOld adds a reply only if no
        /// stored string already contains it.
        /// </summary>
        private readonly List<string> receivedStringsOld = new();
        /// <summary>
        /// Stations from the last scan, in grid order once sorted. btnIs1Settings_Click looks a
        /// station up here by the CPU serial shown in the selected row.
        /// </summary>
        private readonly List<Is1Station> is1Stations = new();
        /// <summary>
        /// Filled by InterfacesWindow through the ref argument. Scan threads remove any adapter
        /// whose socket fails, so later scans skip that adapter.
        /// </summary>
        private readonly List<IpAddressSubnet> selectedIps = new();

        public MainWindow()
        {
            // The adapter dialog runs modally before any control exists, so selectedIps is set
            // before the first scan can start.
            new InterfacesWindow(ref selectedIps).ShowDialog();

            InitializeComponent();

            // Restores the size that MainWindow_ResizeEnd stores under the same keys. The designer
            // size is passed in for the case where nothing is stored.
            this.Width = (int)RegEdit.Read("MainWindow Width", this.Width);
            this.Height = (int)RegEdit.Read("MainWindow Height", this.Height);

            // The four right-hand buttons are laid out as one group, in this list order, after
            // being moved to the right border.
            List<Control> ctrl = new() { btnScan, btnIs1Settings, btnExport, btnAbout };

            ctrl.setMatchingSize();
            btnScan.setRightToBorder(this);
            btnIs1Settings.setRightToBorder(this);
            btnExport.setRightToBorder(this);
            btnAbout.setRightToBorder(this);
            ctrl.columnWithSpacing();

            // The grid ends a tenth of a button width left of the button column. For example, a
            // button at Left 1427 with Width 143 and the grid at Left 13 gives 1427 - 14 - 13 =
            // 1400, because integer division drops the .3.
            dgvStations.Width = btnScan.Left - btnScan.Width / 10 - dgvStations.Left;

            // Keys match the ones DgvStations_ColumnWidthChanged writes. The hardware revision
            // column is not among them, so it always starts at its designer width.
            dgvStationsColNo.Width = (int)RegEdit.Read("MainWindow Column Width No", dgvStationsColNo.Width);
            dgvStationsColCpuSerial.Width = (int)RegEdit.Read("MainWindow Column Width CPU Serial No", dgvStationsColCpuSerial.Width);
            dgvStationsColMacAs.Width = (int)RegEdit.Read("MainWindow Column Width MAC Address AS", dgvStationsColMacAs.Width);
            dgvStationsColName.Width = (int)RegEdit.Read("MainWindow Column Width Device Name", dgvStationsColName.Width);
            dgvStationsColIpSb.Width = (int)RegEdit.Read("MainWindow Column Width IP Servicebus address", dgvStationsColIpSb.Width);
            dgvStationsColSubnet.Width = (int)RegEdit.Read("MainWindow Column Width Subnet Mask", dgvStationsColSubnet.Width);
            dgvStationsColGateway.Width = (int)RegEdit.Read("MainWindow Column Width Default Gateway", dgvStationsColGateway.Width);
            dgvStationsColDhcp.Width = (int)RegEdit.Read("MainWindow Column Width DHCP", dgvStationsColDhcp.Width);
            dgvStationsColProt.Width = (int)RegEdit.Read("MainWindow Column Width Protocol", dgvStationsColProt.Width);
            dgvStationsColIpAs.Width = (int)RegEdit.Read("MainWindow Column Width IP Automation System address", dgvStationsColIpAs.Width);
            dgvStationsColSbAddr.Width = (int)RegEdit.Read("MainWindow Column Width Servicebus RS485 address", dgvStationsColSbAddr.Width);
            dgvStationsColSlot.Width = (int)RegEdit.Read("MainWindow Column Width Slot", dgvStationsColSlot.Width);
            dgvStationsColType.Width = (int)RegEdit.Read("MainWindow Column Width Type", dgvStationsColType.Width);
            dgvStationsColFwVer.Width = (int)RegEdit.Read("MainWindow Column Width Version", dgvStationsColFwVer.Width);
            dgvStationsColSocketSerial.Width = (int)RegEdit.Read("MainWindow Column Width Socket Serial No", dgvStationsColSocketSerial.Width);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            // One cipher instance encrypts the request and decrypts every reply. Each exit path
            // below disposes it.
            AesCtr256 aes = new(Constants.hash);

            try
            {
                // The scan runs on the UI thread and blocks it while the threads are joined.
                // Disabling the button stops a second click from starting an overlapping scan.
                btnScan.Enabled = false;

                // All four lists start empty, so the indices of responses and responseAdapters
                // begin aligned at zero.
                responses.Clear();
                receivedStringsOld.Clear();
                is1Stations.Clear();
                responseAdapters.Clear();
                dgvStations.Rows.Clear();

                // The request is compressed and then encrypted. Replies are undone in reverse
                // order: decrypt, then decompress.
                byte[] bytes = Is1Station.prepareScan("FFFF").compress();
                aes.encrypt(out byte[] encryptedScanPacket, bytes);

                List<Thread> threads = new();

                // Send scanpacket from every adapter. The loop runs over a copy, since a thread
                // whose socket fails removes its adapter from selectedIps meanwhile.
                foreach (IpAddressSubnet ipSubnet in selectedIps.ToList())
                {
                    // The foreach variable is fresh on each pass, so every lambda captures its own
                    // adapter.
                    Thread t = new(() => scanDevices(ipSubnet, encryptedScanPacket));
                    t.Start();
                    threads.Add(t);

                    Thread tOld = new(() => scanDevicesOld(ipSubnet));
                    tOld.Start();
                    threads.Add(tOld);
                }

                // Each thread sends, waits about 600 ms and closes its sockets. Joining all of
                // them means every reply that arrived in time is already in the lists. Replies
                // that arrive later are lost.
                threads.ForEach(thread => {
                    thread.Join();
                });
            }
            catch (Exception)
            {
                // This path only catches failures in this method, such as starting a thread. The
                // scan threads handle their own socket errors.
                aes.Dispose();
                Constants.Error("Sending scan request failed");
                btnScan.Enabled = true;
                btnScan.Focus();
                return;
            }

            // Read once all sending threads have finished. Any packet that fails to decrypt,
            // decompress or parse is skipped by the empty catch.
            foreach (byte[] encrypted in responses)
            {
                try
                {
                    aes.decrypt(out byte[] decrypted, encrypted);
                    byte[] decompressed = decrypted.decompress();

                    // A reply is UTF-8 JSON whose "Data" property holds the station fields.
                    using JsonDocument document = JsonDocument.Parse(Encoding.UTF8.GetString(decompressed));
                    var rootElement = document.RootElement;
                    var data = rootElement.GetProperty("Data");
                    Is1Station? station = JsonSerializer.Deserialize<Is1Station>(data);

                    if (station == null) continue;

                    // Ignore multiple responses from the same ELNENEX+ station (CPU serial number as identifier)
                    if (is1Stations.Exists(x => (x.CpuSerialNumber == station.CpuSerialNumber)))
                        continue;

                    // Arrays compare by reference, so IndexOf finds this packet's own slot. For
                    // example, if the second packet came in on adapter B, index 1 gives B. Because
                    // the first reply per serial wins, LocalIp is the adapter whose reply was
                    // stored first.
                    station.LocalIp = responseAdapters[responses.IndexOf(encrypted)];

                    is1Stations.Add(station);
                }
                catch (Exception)
                {

                }
            }

            // The text that equals the request itself is skipped. Sockets bound to the scan ports
            // can receive the broadcast they sent.
            foreach (string receivedString in receivedStringsOld)
            {
                try
                {
                    if (receivedString == "SynedorELNENEX\n") continue;

                    // Parsing happens in the Is1Station constructor; text it rejects is skipped.
                    // LocalIp is not set here. A serial already found through the encrypted
                    // protocol keeps that entry.
                    Is1Station station = new(receivedString);

                    // Ignore multiple responses from the same ELNENEX+ station (CPU serial number as identifier)
                    if (is1Stations.Exists(x => x.CpuSerialNumber == station.CpuSerialNumber))
                        continue;

                    is1Stations.Add(station);
                }
                catch (Exception)
                {

                }
            }

            try
            {
                // These steps run as one unit. If any of them, or the row building below, throws,
                // the catch clears both the list and the grid, so a partial result is never shown.
                is1Stations.SetRedundantIs1Station();
                is1Stations.SetIpAdressSubnetList(selectedIps);
                is1Stations.SetEthernetProtocol();
                is1Stations.SetIpAs();
                is1Stations.CheckSameIp();

                // Sorting comes before SetIndices, so the numbering follows the sorted order.
                IComparer<Is1Station> sortByIp = new SortByIp();
                is1Stations.Sort(sortByIp);

                is1Stations.SetIndices();

                foreach (Is1Station station in is1Stations)
                {
                    DataGridViewRow row = new();

                    // CreateCells gives the row the grid's columns before is1StationToRow fills
                    // it. The row's ContextMenuStrip is expected to be set by that call, and each
                    // row's menu gets the shared click handler.
                    row.CreateCells(dgvStations);
                    station.is1StationToRow(ref row);
                    row.ContextMenuStrip!.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStrip_ItemClicked);

                    dgvStations.Rows.Add(row);

                }
                aes.Dispose();

                // No row is preselected, so btnIs1Settings_Click asks the user to choose one.
                dgvStations.ClearSelection();
                btnScan.Enabled = true;
                btnScan.Focus();
            }
            catch (Exception)
            {
                aes.Dispose();
                Constants.Error("Processing received data failed!");
                is1Stations.Clear();
                dgvStations.Rows.Clear();
                btnScan.Enabled = true;
                btnScan.Focus();
            }
        }

        private void scanDevices(IPAddress localIp, byte[] data, IPEndPoint remoteEndpoint)
        {
            try
            {
                // Port 0 lets the system pick a free port. Binding to the adapter address makes
                // the request leave through that interface.
                IPEndPoint endpoint = new(localIp, 0);
                UdpClient udpClient = new(endpoint);

                // Joining the group on this adapter's interface lets multicast replies reach this
                // socket.
                udpClient.JoinMulticastGroup(Constants.Is1MulticastAddress, endpoint.Address);
                udpClient.Client.ReceiveBufferSize = 102400;
                // Receiving is armed before the first send, so an early reply is not missed.
                // UdpState carries the client and the adapter address to the callback.
                udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), new UdpState
                {
                    endPoint = endpoint,
                    client = udpClient,
                    localIp = localIp
                });

                // The request is sent twice, 300 ms apart. Closing after the second wait ends the
                // receive loop: the pending EndReceive fails and the callback's empty catch
                // swallows it.
                udpClient.Send(data, data.Length, remoteEndpoint);
                Thread.Sleep(300);
                udpClient.Send(data, data.Length, remoteEndpoint);
                Thread.Sleep(300);

                udpClient.Close();
                udpClient.Dispose();
            }
            catch (Exception)
            {
                // Rethrown so the wrapper below can drop the adapter.
                throw;
            }
        }

        private void scanDevices(IpAddressSubnet ipSubnet, byte[] data)
        {
            try
            {
                scanDevices(ipSubnet.ipAddress, data, Constants.Is1MulticastEndpoint);
            }
            catch (Exception)
            {
                // Locked because every adapter's two threads may remove entries at the same time.
                // Removing an entry that is already gone does nothing.
                lock (selectedIps) selectedIps.Remove(ipSubnet);
            }
        }

        private void scanDevicesOld(IpAddressSubnet ipSubnet)
        {
            try
            {
                byte[] scanPacket = Encoding.UTF8.GetBytes("SynedorELNENEX\n");

                // Only udpClient, bound to the adapter at port 9801, listens for replies.
                // broadcastClient, bound to the adapter at the broadcast endpoint's port, only
                // sends.
                IPEndPoint outEndpoint = new(ipSubnet.ipAddress, 9801);
                IPEndPoint inEndpointSource = new(ipSubnet.ipAddress, Is1BroadcastEndpoint.Port);

                UdpClient udpClient = new(outEndpoint);
                udpClient.Client.ReceiveBufferSize = 102400;
                udpClient.BeginReceive(new AsyncCallback(ReceiveCallbackOld), new UdpState
                {
                    endPoint = outEndpoint,
                    client = udpClient
                });

                UdpClient broadcastClient = new(inEndpointSource);

                // First round: to the adapter's own endpoint, to the limited broadcast address on
                // port 9801, and from the second socket to the configured broadcast endpoint and
                // the adapter endpoint. The second round leaves out the limited broadcast.
                udpClient.Send(scanPacket, scanPacket.Length, inEndpointSource);
                udpClient.Send(scanPacket, scanPacket.Length, "255.255.255.255", 9801);

                broadcastClient.Send(scanPacket, scanPacket.Length, Is1BroadcastEndpoint);
                broadcastClient.Send(scanPacket, scanPacket.Length, inEndpointSource);

                Thread.Sleep(300);
                udpClient.Send(scanPacket, scanPacket.Length, inEndpointSource);
                broadcastClient.Send(scanPacket, scanPacket.Length, Is1BroadcastEndpoint);
                broadcastClient.Send(scanPacket, scanPacket.Length, inEndpointSource);
                Thread.Sleep(300);

                broadcastClient.Close();
                broadcastClient.Dispose();
                udpClient.Close();
                udpClient.Dispose();
            }
            catch (Exception)
            {
                // A bind or send failure, for example a port already in use, removes the adapter
                // just as the encrypted scan does.
                lock (selectedIps) selectedIps.Remove(ipSubnet);
            }
        }

        /// <summary>
        /// Runs on a pool thread for each datagram. After storing the datagram it re-arms itself
        /// with the same state, so the socket keeps reading until it is closed. The sender address
        /// written to endPoint is not used.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            UdpClient? client = ((UdpState)(ar.AsyncState!)).client;
            IPEndPoint? endPoint = ((UdpState)(ar.AsyncState!)).endPoint;

            // A client whose socket is gone is skipped. Any other failure, such as EndReceive on a
            // closed socket, falls into the empty catch, which ends the loop.
            if (client!.Client != null)
            {
                try
                {
                    byte[] receivedBytes = client.EndReceive(ar, ref endPoint);

                    // Replies of several adapters arrive on pool threads at once.
                    lock (responses)
                    {
                        responses.Add(receivedBytes);
                        responseAdapters.Add(((UdpState)(ar.AsyncState)).localIp!);
                    }

                    client.BeginReceive(new AsyncCallback(ReceiveCallback), ar.AsyncState);
                }
                catch
                {
                }
            }
        }

        private void ReceiveCallbackOld(IAsyncResult ar)
        {
            UdpClient? client = ((UdpState)(ar.AsyncState!)).client;
            IPEndPoint? endPoint = ((UdpState)(ar.AsyncState!)).endPoint;

            if (client!.Client != null)
            {

                try
                {
                    byte[] receivedBytes = client.EndReceive(ar, ref endPoint);

                    string receiveString = Encoding.ASCII.GetString(receivedBytes);

                    //Remove redundant stations
                    lock (receivedStringsOld)
                    {
                        // Contains rather than equality: a resent copy of a stored reply is
                        // dropped, and so is any reply that is part of a longer stored one.
                        if (!receivedStringsOld.Exists(x => x.Contains(receiveString)))
                        {
                            receivedStringsOld.Add(receiveString);
                        }
                    }

                    client.BeginReceive(new AsyncCallback(ReceiveCallbackOld), ar.AsyncState);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Boxed once into AsyncState, and the same box is passed back on every re-arm. localIp
        /// stays null for the plain-text scan.
        /// </summary>
        private struct UdpState
        {
            public UdpClient? client;
            public IPEndPoint? endPoint;
            public IPAddress? localIp;
        }

        /// <summary>
        /// The handlers are attached only once the form is shown. Otherwise the size and width
        /// changes made in the constructor would immediately be written back.
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            this.ResizeEnd += new EventHandler(MainWindow_ResizeEnd);

            dgvStations.ColumnWidthChanged += new DataGridViewColumnEventHandler(DgvStations_ColumnWidthChanged);
        }

        /// <summary>
        /// ResizeEnd fires once when a drag ends, not for each step, so the registry is written
        /// once per resize.
        /// </summary>
        private void MainWindow_ResizeEnd(object? sender, EventArgs e)
        {
            RegEdit.Write("MainWindow Width", this.Width);
            RegEdit.Write("MainWindow Height", this.Height);
        }

        /// <summary>
        /// Any single column change rewrites every stored width, using the keys the constructor
        /// reads.
        /// </summary>
        private void DgvStations_ColumnWidthChanged(object? sender, DataGridViewColumnEventArgs e)
        {
            RegEdit.Write("MainWindow Column Width No", dgvStationsColNo.Width);
            RegEdit.Write("MainWindow Column Width CPU Serial No", dgvStationsColCpuSerial.Width);
            RegEdit.Write("MainWindow Column Width MAC Address AS", dgvStationsColMacAs.Width);
            RegEdit.Write("MainWindow Column Width Device Name", dgvStationsColName.Width);
            RegEdit.Write("MainWindow Column Width IP Servicebus address", dgvStationsColIpSb.Width);
            RegEdit.Write("MainWindow Column Width Subnet Mask", dgvStationsColSubnet.Width);
            RegEdit.Write("MainWindow Column Width Default Gateway", dgvStationsColGateway.Width);
            RegEdit.Write("MainWindow Column Width DHCP", dgvStationsColDhcp.Width);
            RegEdit.Write("MainWindow Column Width Protocol", dgvStationsColProt.Width);
            RegEdit.Write("MainWindow Column Width IP Automation System address", dgvStationsColIpAs.Width);
            RegEdit.Write("MainWindow Column Width Servicebus RS485 address", dgvStationsColSbAddr.Width);
            RegEdit.Write("MainWindow Column Width Slot", dgvStationsColSlot.Width);
            RegEdit.Write("MainWindow Column Width Type", dgvStationsColType.Width);
            RegEdit.Write("MainWindow Column Width Version", dgvStationsColFwVer.Width);
            RegEdit.Write("MainWindow Column Width Socket Serial No", dgvStationsColSocketSerial.Width);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Output is semicolon-separated: one header line from the column headers, then one
                // line per grid row. string.Join writes a null cell value as an empty field.
                saveCsv.Filter = "Data Text|*.csv";
                saveCsv.Title = "Save ELNENEX+ stations to CSV";

                if (saveCsv.ShowDialog() != DialogResult.OK) return;

                // An empty file name ends the export without writing anything.
                if (saveCsv.FileName == "") return;

                var sb = new StringBuilder();

                IEnumerable<DataGridViewColumn> columns = dgvStations.Columns.Cast<DataGridViewColumn>();

                sb.AppendLine(string.Join(";", columns.Select(column => column.HeaderText)
                                                      .ToArray()));

                foreach (DataGridViewRow row in dgvStations.Rows)
                {
                    IEnumerable<DataGridViewCell> cells = row.Cells.Cast<DataGridViewCell>();

                    sb.AppendLine(string.Join(";", cells.Select(cell => cell.Value)
                                                        .ToArray()));
                }
                // The whole text is built in memory first, so a write failure leaves no
                // half-written rows from this method.
                File.WriteAllText(saveCsv.FileName, sb.ToString());
            }
            catch (Exception)
            {
                Constants.Error("Exporting CSV file failed!");
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            new AboutWindow(this.getCenter()).ShowDialog();
        }

        private void contextMenuStrip_ItemClicked(object? sender, ToolStripItemClickedEventArgs e)
        {
            // Item names are assumed to be set by is1StationToRow. Any name other than the two
            // handled below does nothing.
            ToolStripItem? item = e.ClickedItem;

            if (item == null)
            {
                return;
            }

            DataGridViewCell? cell = dgvStations.CurrentCell;

            if (cell == null)
            {
                Constants.Message("No cell selected!");
                return;
            }

            switch (item.Name)
            {
                case "copy":
                    try
                    {
                        // An empty cell has a null Value; the resulting exception ends up in the
                        // error message.
                        Clipboard.SetText(cell.Value.ToString()!);
                    }
                    catch (Exception)
                    {
                        Constants.Error("Error occured while copy contents to clipboard!");
                    }
                    break;
                case "webserver":
                    try
                    {
                        // The address is taken from the IP-SB column of the current cell's row,
                        // whatever column was clicked. UseShellExecute hands the http URL to the
                        // default browser.
                        string ipSb = dgvStations.Rows[cell.RowIndex].Cells[dgvStationsColIpSb.Index].Value.ToString()!;

                        Process.Start(new ProcessStartInfo
                        {
                            FileName = "http://" + ipSb,
                            UseShellExecute = true
                        });
                    }
                    catch
                    {
                        Constants.Error("Error occured while opening webserver!");
                    }
                    break;
            }
        }

        private void btnIs1Settings_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and selection is by whole row, so at most one row can be
            // selected.
            if (dgvStations.SelectedRows.Count == 0)
            {
                Constants.Message("Please select an ELNENEX+ station!");
                return;
            }

            DataGridViewCell? selectedCell = dgvStations.SelectedRows[0].Cells[dgvStationsColCpuSerial.Index];

            // The CPU serial cell is the key, because the same field is used to keep stations
            // unique in btnScan_Click.
            string cpuSerial = (string)selectedCell.Value;

            Is1Station? station = is1Stations.Find(x => x.CpuSerialNumber == cpuSerial);

            if (station == null) return;

            Point center = this.getCenter();

            // Stations marked New need a password first unless developer or service mode is on.
            // Closing the password dialog without OK cancels.
            if (station.New && !Constants.DeveloperMode && !Constants.ServiceMode)
            {
                PasswordWindow passwordWindow = new(station, center);
                passwordWindow.ShowDialog();
                if (passwordWindow.DialogResult != DialogResult.OK) return;
            }

            List<IPAddress> localIps = is1Stations.GetIPAddresses(station);

            // Shown without blocking and owned by this form, so the grid stays usable while the
            // settings window is open.
            new ChangeSettingsWindow(station, center, localIps).Show(this);
        }

        private void dgvStations_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click makes the cell under the pointer current before the context menu
            // opens, since the menu's items act on the current cell.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    dgvStations.CurrentCell = dgvStations.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        private void dgvStations_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Left double-clicks only. Fitting the column width raises ColumnWidthChanged, so
                // the new width is saved too.
                dgvStations.AutoResizeColumn(e.ColumnIndex, DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader);
            }
        }

        private void dgvStations_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row. Full-row selection means the double-clicked row is
            // the selected one that btnIs1Settings_Click reads.
            if (e.RowIndex != -1)
            {
                btnIs1Settings_Click(sender, e);
            }
        }

        private void dgvStations_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C && dgvStations.CurrentCell != null)
            {
                // Ctrl+C copies only the current cell's value; Handled stops the grid from doing
                // its own copy as well. An empty cell gives the same error as the row menu's copy.
                try
                {
                    Clipboard.SetText(dgvStations.CurrentCell.Value.ToString()!);
                }
                catch (Exception)
                {
                    Constants.Error("Error occured while copy contents to clipboard!");
                }
                e.Handled = true;
            }
        }

        private void btnScan_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
