using System.Net.NetworkInformation;

namespace TaltaVo {
    internal partial class InterfacesWindow : Form {
        private readonly List<Constants.IpAddressSubnet> _selectedIps;
        private readonly List<Constants.IpAddressSubnet> _ips = new();

        /// <summary>
        /// Lists one line per IPv4 address of every adapter that is up. OK adds the checked ones
        /// to selectedIps; closing without OK leaves it as it was.
        /// </summary>
        public InterfacesWindow(ref List<Constants.IpAddressSubnet> selectedIps) {
            InitializeComponent();
            _selectedIps = selectedIps;
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces().Where(x => x.OperationalStatus == OperationalStatus.Up)) {
                foreach (Constants.IpAddressSubnet ipSubnet in adapter.GetIPProperties().GetIPv4AddressSubnetList()) {
                    _ips.Add(ipSubnet);
                    clbInterfaces.Items.Add($"{adapter.Name}: {ipSubnet.ipAddress} / {ipSubnet.subnetMask}");
                }
            }
        }
        private void btnOk_Click(object sender, EventArgs e) {
            foreach (int index in clbInterfaces.CheckedIndices) _selectedIps.Add(_ips[index]);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
