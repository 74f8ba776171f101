namespace TaltaVo
{
    partial class ChangeSettingsWindow
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSettingsWindow));
            tabs = new TabControl();
            general = new TabPage();
            lblNoReboot = new Label();
            btnStopSwupdate = new Button();
            lblFactoryReset = new Label();
            btnFactoryReset = new Button();
            lblWebserverNotAccessible = new Label();
            chkBlink = new CheckBox();
            lblWrongName = new Label();
            btnSetDeviceName = new Button();
            btnWebserver = new Button();
            btnFwVersion = new Button();
            btnLogFile = new Button();
            btnReboot = new Button();
            txtDeviceName = new TextBox();
            lblDeviceNameHeader = new Label();
            ipSb = new TabPage();
            lblNoState = new Label();
            lblGatewaySbNotValid = new Label();
            lblSubnetSbNotValid = new Label();
            lblIpSbNotValid = new Label();
            lblNoIpSbChange = new Label();
            btnSetIpSb = new Button();
            cmbDhcpSb = new ComboBox();
            lblDhcpSbHeader = new Label();
            txtSubnetSb = new TextBox();
            txtGatewaySb = new TextBox();
            txtIpSb = new TextBox();
            lblGatewaySbHeader = new Label();
            lblSubnetSbHeader = new Label();
            lblIpSbHeader = new Label();
            ipAs = new TabPage();
            lblGatewayAsNotValid = new Label();
            lblSubnetAsNotValid = new Label();
            lblIpAsNotValid = new Label();
            lblNoIpAsChange = new Label();
            btnSetIpAs = new Button();
            cmbDhcpAs = new ComboBox();
            lblDhcpAsHeader = new Label();
            txtSubnetAs = new TextBox();
            txtGatewayAs = new TextBox();
            txtIpAs = new TextBox();
            lblGatewayAsHeader = new Label();
            lblSubnetAsHeader = new Label();
            lblIpAsHeader = new Label();
            macs = new TabPage();
            lblMacDbg = new Label();
            lblMacP2 = new Label();
            lblMacP1 = new Label();
            lblMacSb = new Label();
            lblMacAs = new Label();
            lblMacDbgHeader = new Label();
            lblMacP2Header = new Label();
            lblMacP1Header = new Label();
            lblMacSbHeader = new Label();
            lblMacAsHeader = new Label();
            swOptions = new TabPage();
            btnAddLicense = new Button();
            lblOpcUaStatus = new Label();
            lblEcoRtStatus = new Label();
            lblCodesysStatus = new Label();
            lblOpcUaLicense = new Label();
            lblEcoRtLicense = new Label();
            lblCodesysLicense = new Label();
            lblOpcUaHeader = new Label();
            lblEcoRtHeader = new Label();
            lblCodesysHeader = new Label();
            timeSync = new TabPage();
            lblPlaceholder = new Label();
            lblDaySaveEndNotValid = new Label();
            lblDaySaveStartNotValid = new Label();
            lblNtp4NotValid = new Label();
            lblNtp3NotValid = new Label();
            lblNtp2NotValid = new Label();
            lblNtp1NotValid = new Label();
            lblTime = new Label();
            lblTimeHeader = new Label();
            lblDate = new Label();
            lblDateHeader = new Label();
            btnPcTimeSync = new Button();
            cmbTimeZone = new ComboBox();
            btnSetTimeSettings = new Button();
            txtDaySaveEnd = new TextBox();
            lblDaylightEnd = new Label();
            txtDaySaveStart = new TextBox();
            lblDaylightStart = new Label();
            lblTimeZone = new Label();
            txtNtpIp4 = new TextBox();
            lblNtp4 = new Label();
            txtNtpIp3 = new TextBox();
            lblNtp3 = new Label();
            txtNtpIp2 = new TextBox();
            lblNtp2 = new Label();
            txtNtpIp1 = new TextBox();
            lblNtp1 = new Label();
            chkNtpStatic = new CheckBox();
            lblSecurity = new Label();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            refreshTimer = new System.Windows.Forms.Timer(components);
            toolTipDaySaveTime = new ToolTip(components);
            tabs.SuspendLayout();
            general.SuspendLayout();
            ipSb.SuspendLayout();
            ipAs.SuspendLayout();
            macs.SuspendLayout();
            swOptions.SuspendLayout();
            timeSync.SuspendLayout();
            SuspendLayout();
            // 
            // tabs
            // 
            tabs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tabs.Appearance = TabAppearance.FlatButtons;
            tabs.Controls.Add(general);
            tabs.Controls.Add(ipSb);
            tabs.Controls.Add(ipAs);
            tabs.Controls.Add(macs);
            tabs.Controls.Add(swOptions);
            tabs.Controls.Add(timeSync);
            tabs.HotTrack = true;
            tabs.Location = new System.Drawing.Point(0, 2);
            tabs.Margin = new Padding(3, 2, 3, 2);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new Size(546, 325);
            tabs.TabIndex = 0;
            tabs.Selected += tabs_Selected;
            // 
            // general
            // 
            general.Controls.Add(lblNoReboot);
            general.Controls.Add(btnStopSwupdate);
            general.Controls.Add(lblFactoryReset);
            general.Controls.Add(btnFactoryReset);
            general.Controls.Add(lblWebserverNotAccessible);
            general.Controls.Add(chkBlink);
            general.Controls.Add(lblWrongName);
            general.Controls.Add(btnSetDeviceName);
            general.Controls.Add(btnWebserver);
            general.Controls.Add(btnFwVersion);
            general.Controls.Add(btnLogFile);
            general.Controls.Add(btnReboot);
            general.Controls.Add(txtDeviceName);
            general.Controls.Add(lblDeviceNameHeader);
            general.Location = new System.Drawing.Point(4, 27);
            general.Margin = new Padding(3, 2, 3, 2);
            general.Name = "general";
            general.Padding = new Padding(3, 2, 3, 2);
            general.Size = new Size(538, 294);
            general.TabIndex = 3;
            general.Text = "General";
            general.UseVisualStyleBackColor = true;
            // 
            // lblNoReboot
            // 
            lblNoReboot.AutoSize = true;
            lblNoReboot.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNoReboot.ForeColor = Color.Red;
            lblNoReboot.Location = new System.Drawing.Point(171, 83);
            lblNoReboot.Name = "lblNoReboot";
            lblNoReboot.Size = new Size(205, 30);
            lblNoReboot.TabIndex = 23;
            lblNoReboot.Text = "ELNENEX+ is active and in Data Exchange.\r\nNo reboot possible.";
            lblNoReboot.Visible = false;
            // 
            // btnStopSwupdate
            // 
            btnStopSwupdate.AutoSize = true;
            btnStopSwupdate.Location = new System.Drawing.Point(11, 240);
            btnStopSwupdate.Margin = new Padding(3, 2, 3, 2);
            btnStopSwupdate.Name = "btnStopSwupdate";
            btnStopSwupdate.Size = new Size(144, 26);
            btnStopSwupdate.TabIndex = 18;
            btnStopSwupdate.Text = "Stop SW-Update";
            btnStopSwupdate.UseVisualStyleBackColor = true;
            btnStopSwupdate.Visible = false;
            btnStopSwupdate.Click += btnStopSwupdate_Click;
            // 
            // lblFactoryReset
            // 
            lblFactoryReset.AutoSize = true;
            lblFactoryReset.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblFactoryReset.ForeColor = Color.Red;
            lblFactoryReset.Location = new System.Drawing.Point(169, 207);
            lblFactoryReset.Name = "lblFactoryReset";
            lblFactoryReset.Size = new Size(189, 30);
            lblFactoryReset.TabIndex = 20;
            lblFactoryReset.Text = "Factory reset is only possible on \r\nsingle CPU and no data exchange";
            lblFactoryReset.Visible = false;
            // 
            // btnFactoryReset
            // 
            btnFactoryReset.AutoSize = true;
            btnFactoryReset.Location = new System.Drawing.Point(11, 210);
            btnFactoryReset.Margin = new Padding(3, 2, 3, 2);
            btnFactoryReset.Name = "btnFactoryReset";
            btnFactoryReset.Size = new Size(144, 26);
            btnFactoryReset.TabIndex = 17;
            btnFactoryReset.Text = "Factory reset";
            btnFactoryReset.UseVisualStyleBackColor = true;
            btnFactoryReset.Click += btnFactoryReset_Click;
            // 
            // lblWebserverNotAccessible
            // 
            lblWebserverNotAccessible.AutoSize = true;
            lblWebserverNotAccessible.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblWebserverNotAccessible.ForeColor = Color.Red;
            lblWebserverNotAccessible.Location = new System.Drawing.Point(169, 174);
            lblWebserverNotAccessible.Name = "lblWebserverNotAccessible";
            lblWebserverNotAccessible.Size = new Size(188, 30);
            lblWebserverNotAccessible.TabIndex = 18;
            lblWebserverNotAccessible.Text = "Webserver is not accessible\r\noutside the subnet of the device";
            lblWebserverNotAccessible.Visible = false;
            // 
            // chkBlink
            // 
            chkBlink.AutoSize = true;
            chkBlink.Location = new System.Drawing.Point(11, 60);
            chkBlink.Margin = new Padding(3, 2, 3, 2);
            chkBlink.Name = "chkBlink";
            chkBlink.Size = new Size(80, 19);
            chkBlink.TabIndex = 12;
            chkBlink.Text = "Blink LEDs";
            chkBlink.UseVisualStyleBackColor = true;
            chkBlink.CheckedChanged += chkBlink_CheckedChanged;
            // 
            // lblWrongName
            // 
            lblWrongName.AutoSize = true;
            lblWrongName.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblWrongName.ForeColor = Color.Red;
            lblWrongName.Location = new System.Drawing.Point(277, 2);
            lblWrongName.Name = "lblWrongName";
            lblWrongName.Size = new Size(168, 30);
            lblWrongName.TabIndex = 16;
            lblWrongName.Text = "Name does not meet\r\nRFC 1034 (DNS) specification";
            lblWrongName.Visible = false;
            // 
            // btnSetDeviceName
            // 
            btnSetDeviceName.AutoSize = true;
            btnSetDeviceName.Location = new System.Drawing.Point(140, 26);
            btnSetDeviceName.Margin = new Padding(3, 2, 3, 2);
            btnSetDeviceName.Name = "btnSetDeviceName";
            btnSetDeviceName.Size = new Size(125, 26);
            btnSetDeviceName.TabIndex = 11;
            btnSetDeviceName.Text = "Set device name";
            btnSetDeviceName.UseVisualStyleBackColor = true;
            btnSetDeviceName.Click += btnSetDeviceName_Click;
            // 
            // btnWebserver
            // 
            btnWebserver.AutoSize = true;
            btnWebserver.Location = new System.Drawing.Point(11, 178);
            btnWebserver.Margin = new Padding(3, 2, 3, 2);
            btnWebserver.Name = "btnWebserver";
            btnWebserver.Size = new Size(144, 26);
            btnWebserver.TabIndex = 16;
            btnWebserver.Text = "Open Webserver";
            btnWebserver.UseVisualStyleBackColor = true;
            btnWebserver.Click += btnWebserver_Click;
            // 
            // btnFwVersion
            // 
            btnFwVersion.AutoSize = true;
            btnFwVersion.Location = new System.Drawing.Point(11, 147);
            btnFwVersion.Margin = new Padding(3, 2, 3, 2);
            btnFwVersion.Name = "btnFwVersion";
            btnFwVersion.Size = new Size(144, 26);
            btnFwVersion.TabIndex = 15;
            btnFwVersion.Text = "Get Firmware version";
            btnFwVersion.UseVisualStyleBackColor = true;
            btnFwVersion.Click += btnFwVersion_Click;
            // 
            // btnLogFile
            // 
            btnLogFile.AutoSize = true;
            btnLogFile.Location = new System.Drawing.Point(11, 116);
            btnLogFile.Margin = new Padding(3, 2, 3, 2);
            btnLogFile.Name = "btnLogFile";
            btnLogFile.Size = new Size(144, 26);
            btnLogFile.TabIndex = 14;
            btnLogFile.Text = "Get Log files";
            btnLogFile.UseVisualStyleBackColor = true;
            btnLogFile.Click += btnLogFile_Click;
            // 
            // btnReboot
            // 
            btnReboot.AutoSize = true;
            btnReboot.Location = new System.Drawing.Point(11, 84);
            btnReboot.Margin = new Padding(3, 2, 3, 2);
            btnReboot.Name = "btnReboot";
            btnReboot.Size = new Size(144, 26);
            btnReboot.TabIndex = 13;
            btnReboot.Text = "Reboot CPU";
            btnReboot.UseVisualStyleBackColor = true;
            btnReboot.Click += btnReboot_Click;
            // 
            // txtDeviceName
            // 
            txtDeviceName.ForeColor = System.Drawing.SystemColors.WindowText;
            txtDeviceName.Location = new System.Drawing.Point(140, 2);
            txtDeviceName.Margin = new Padding(3, 2, 3, 2);
            txtDeviceName.Name = "txtDeviceName";
            txtDeviceName.Size = new Size(125, 23);
            txtDeviceName.TabIndex = 10;
            txtDeviceName.TextChanged += txtDeviceName_TextChanged;
            txtDeviceName.KeyPress += txtDeviceName_KeyPress;
            txtDeviceName.Leave += txtDeviceName_Leave;
            // 
            // lblDeviceNameHeader
            // 
            lblDeviceNameHeader.AutoSize = true;
            lblDeviceNameHeader.Location = new System.Drawing.Point(8, 2);
            lblDeviceNameHeader.Name = "lblDeviceNameHeader";
            lblDeviceNameHeader.Size = new Size(78, 15);
            lblDeviceNameHeader.TabIndex = 9;
            lblDeviceNameHeader.Text = "Device name:";
            // 
            // ipSb
            // 
            ipSb.BackColor = System.Drawing.SystemColors.Control;
            ipSb.Controls.Add(lblNoState);
            ipSb.Controls.Add(lblGatewaySbNotValid);
            ipSb.Controls.Add(lblSubnetSbNotValid);
            ipSb.Controls.Add(lblIpSbNotValid);
            ipSb.Controls.Add(lblNoIpSbChange);
            ipSb.Controls.Add(btnSetIpSb);
            ipSb.Controls.Add(cmbDhcpSb);
            ipSb.Controls.Add(lblDhcpSbHeader);
            ipSb.Controls.Add(txtSubnetSb);
            ipSb.Controls.Add(txtGatewaySb);
            ipSb.Controls.Add(txtIpSb);
            ipSb.Controls.Add(lblGatewaySbHeader);
            ipSb.Controls.Add(lblSubnetSbHeader);
            ipSb.Controls.Add(lblIpSbHeader);
            ipSb.Location = new System.Drawing.Point(4, 27);
            ipSb.Margin = new Padding(3, 2, 3, 2);
            ipSb.Name = "ipSb";
            ipSb.Padding = new Padding(3, 2, 3, 2);
            ipSb.Size = new Size(538, 294);
            ipSb.TabIndex = 0;
            ipSb.Text = "IP-SB address";
            // 
            // lblNoState
            // 
            lblNoState.AutoSize = true;
            lblNoState.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNoState.ForeColor = Color.Red;
            lblNoState.Location = new System.Drawing.Point(8, 160);
            lblNoState.Name = "lblNoState";
            lblNoState.Size = new Size(369, 15);
            lblNoState.TabIndex = 26;
            lblNoState.Text = "ELNENEX+ state could not be determined. No change of IP-SB possible.";
            lblNoState.Visible = false;
            // 
            // lblGatewaySbNotValid
            // 
            lblGatewaySbNotValid.AutoSize = true;
            lblGatewaySbNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblGatewaySbNotValid.ForeColor = Color.Red;
            lblGatewaySbNotValid.Location = new System.Drawing.Point(327, 51);
            lblGatewaySbNotValid.Name = "lblGatewaySbNotValid";
            lblGatewaySbNotValid.Size = new Size(155, 15);
            lblGatewaySbNotValid.TabIndex = 25;
            lblGatewaySbNotValid.Text = "Gateway address not valid.";
            lblGatewaySbNotValid.Visible = false;
            // 
            // lblSubnetSbNotValid
            // 
            lblSubnetSbNotValid.AutoSize = true;
            lblSubnetSbNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblSubnetSbNotValid.ForeColor = Color.Red;
            lblSubnetSbNotValid.Location = new System.Drawing.Point(327, 27);
            lblSubnetSbNotValid.Name = "lblSubnetSbNotValid";
            lblSubnetSbNotValid.Size = new Size(133, 15);
            lblSubnetSbNotValid.TabIndex = 24;
            lblSubnetSbNotValid.Text = "Subnet mask not valid.";
            lblSubnetSbNotValid.Visible = false;
            // 
            // lblIpSbNotValid
            // 
            lblIpSbNotValid.AutoSize = true;
            lblIpSbNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblIpSbNotValid.ForeColor = Color.Red;
            lblIpSbNotValid.Location = new System.Drawing.Point(327, 4);
            lblIpSbNotValid.Name = "lblIpSbNotValid";
            lblIpSbNotValid.Size = new Size(137, 15);
            lblIpSbNotValid.TabIndex = 23;
            lblIpSbNotValid.Text = "IP-SB address not valid.";
            lblIpSbNotValid.Visible = false;
            // 
            // lblNoIpSbChange
            // 
            lblNoIpSbChange.AutoSize = true;
            lblNoIpSbChange.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNoIpSbChange.ForeColor = Color.Red;
            lblNoIpSbChange.Location = new System.Drawing.Point(8, 139);
            lblNoIpSbChange.Name = "lblNoIpSbChange";
            lblNoIpSbChange.Size = new Size(366, 15);
            lblNoIpSbChange.TabIndex = 22;
            lblNoIpSbChange.Text = "ELNENEX+ is active and in Data Exchange. No change of IP-SB possible.";
            lblNoIpSbChange.Visible = false;
            // 
            // btnSetIpSb
            // 
            btnSetIpSb.AutoSize = true;
            btnSetIpSb.Location = new System.Drawing.Point(11, 105);
            btnSetIpSb.Margin = new Padding(3, 2, 3, 2);
            btnSetIpSb.Name = "btnSetIpSb";
            btnSetIpSb.Size = new Size(138, 26);
            btnSetIpSb.TabIndex = 24;
            btnSetIpSb.Text = "Set IP-SB settings";
            btnSetIpSb.UseVisualStyleBackColor = true;
            btnSetIpSb.Click += btnSetIpSb_Click;
            // 
            // cmbDhcpSb
            // 
            cmbDhcpSb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDhcpSb.FormattingEnabled = true;
            cmbDhcpSb.Items.AddRange(new object[] { "Enabled", "Disabled" });
            cmbDhcpSb.Location = new System.Drawing.Point(158, 70);
            cmbDhcpSb.Margin = new Padding(3, 2, 3, 2);
            cmbDhcpSb.Name = "cmbDhcpSb";
            cmbDhcpSb.Size = new Size(142, 23);
            cmbDhcpSb.TabIndex = 23;
            cmbDhcpSb.SelectedIndexChanged += cmbDhcpSb_SelectedIndexChanged;
            // 
            // lblDhcpSbHeader
            // 
            lblDhcpSbHeader.AutoSize = true;
            lblDhcpSbHeader.Location = new System.Drawing.Point(8, 70);
            lblDhcpSbHeader.Name = "lblDhcpSbHeader";
            lblDhcpSbHeader.Size = new Size(118, 15);
            lblDhcpSbHeader.TabIndex = 19;
            lblDhcpSbHeader.Text = "IP-SB DHCP Support:";
            // 
            // txtSubnetSb
            // 
            txtSubnetSb.Location = new System.Drawing.Point(158, 25);
            txtSubnetSb.Margin = new Padding(3, 2, 3, 2);
            txtSubnetSb.Name = "txtSubnetSb";
            txtSubnetSb.Size = new Size(142, 23);
            txtSubnetSb.TabIndex = 21;
            txtSubnetSb.TextChanged += txtSubnetSb_TextChanged;
            // 
            // txtGatewaySb
            // 
            txtGatewaySb.Location = new System.Drawing.Point(158, 47);
            txtGatewaySb.Margin = new Padding(3, 2, 3, 2);
            txtGatewaySb.Name = "txtGatewaySb";
            txtGatewaySb.Size = new Size(142, 23);
            txtGatewaySb.TabIndex = 22;
            txtGatewaySb.TextChanged += txtGatewaySb_TextChanged;
            // 
            // txtIpSb
            // 
            txtIpSb.Location = new System.Drawing.Point(158, 2);
            txtIpSb.Margin = new Padding(3, 2, 3, 2);
            txtIpSb.Name = "txtIpSb";
            txtIpSb.Size = new Size(142, 23);
            txtIpSb.TabIndex = 20;
            txtIpSb.TextChanged += txtIpSb_TextChanged;
            // 
            // lblGatewaySbHeader
            // 
            lblGatewaySbHeader.AutoSize = true;
            lblGatewaySbHeader.Location = new System.Drawing.Point(8, 47);
            lblGatewaySbHeader.Name = "lblGatewaySbHeader";
            lblGatewaySbHeader.Size = new Size(96, 15);
            lblGatewaySbHeader.TabIndex = 15;
            lblGatewaySbHeader.Text = "Default Gateway:";
            // 
            // lblSubnetSbHeader
            // 
            lblSubnetSbHeader.AutoSize = true;
            lblSubnetSbHeader.Location = new System.Drawing.Point(8, 25);
            lblSubnetSbHeader.Name = "lblSubnetSbHeader";
            lblSubnetSbHeader.Size = new Size(78, 15);
            lblSubnetSbHeader.TabIndex = 14;
            lblSubnetSbHeader.Text = "Subnet mask:";
            // 
            // lblIpSbHeader
            // 
            lblIpSbHeader.AutoSize = true;
            lblIpSbHeader.Location = new System.Drawing.Point(8, 2);
            lblIpSbHeader.Name = "lblIpSbHeader";
            lblIpSbHeader.Size = new Size(81, 15);
            lblIpSbHeader.TabIndex = 13;
            lblIpSbHeader.Text = "IP-SB address:";
            // 
            // ipAs
            // 
            ipAs.BackColor = System.Drawing.SystemColors.Control;
            ipAs.Controls.Add(lblGatewayAsNotValid);
            ipAs.Controls.Add(lblSubnetAsNotValid);
            ipAs.Controls.Add(lblIpAsNotValid);
            ipAs.Controls.Add(lblNoIpAsChange);
            ipAs.Controls.Add(btnSetIpAs);
            ipAs.Controls.Add(cmbDhcpAs);
            ipAs.Controls.Add(lblDhcpAsHeader);
            ipAs.Controls.Add(txtSubnetAs);
            ipAs.Controls.Add(txtGatewayAs);
            ipAs.Controls.Add(txtIpAs);
            ipAs.Controls.Add(lblGatewayAsHeader);
            ipAs.Controls.Add(lblSubnetAsHeader);
            ipAs.Controls.Add(lblIpAsHeader);
            ipAs.Location = new System.Drawing.Point(4, 27);
            ipAs.Margin = new Padding(3, 2, 3, 2);
            ipAs.Name = "ipAs";
            ipAs.Padding = new Padding(3, 2, 3, 2);
            ipAs.Size = new Size(538, 294);
            ipAs.TabIndex = 1;
            ipAs.Text = "IP-AS address";
            // 
            // lblGatewayAsNotValid
            // 
            lblGatewayAsNotValid.AutoSize = true;
            lblGatewayAsNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblGatewayAsNotValid.ForeColor = Color.Red;
            lblGatewayAsNotValid.Location = new System.Drawing.Point(333, 51);
            lblGatewayAsNotValid.Name = "lblGatewayAsNotValid";
            lblGatewayAsNotValid.Size = new Size(155, 15);
            lblGatewayAsNotValid.TabIndex = 33;
            lblGatewayAsNotValid.Text = "Gateway address not valid.";
            lblGatewayAsNotValid.Visible = false;
            // 
            // lblSubnetAsNotValid
            // 
            lblSubnetAsNotValid.AutoSize = true;
            lblSubnetAsNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblSubnetAsNotValid.ForeColor = Color.Red;
            lblSubnetAsNotValid.Location = new System.Drawing.Point(333, 27);
            lblSubnetAsNotValid.Name = "lblSubnetAsNotValid";
            lblSubnetAsNotValid.Size = new Size(133, 15);
            lblSubnetAsNotValid.TabIndex = 32;
            lblSubnetAsNotValid.Text = "Subnet mask not valid.";
            lblSubnetAsNotValid.Visible = false;
            // 
            // lblIpAsNotValid
            // 
            lblIpAsNotValid.AutoSize = true;
            lblIpAsNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblIpAsNotValid.ForeColor = Color.Red;
            lblIpAsNotValid.Location = new System.Drawing.Point(333, 4);
            lblIpAsNotValid.Name = "lblIpAsNotValid";
            lblIpAsNotValid.Size = new Size(137, 15);
            lblIpAsNotValid.TabIndex = 31;
            lblIpAsNotValid.Text = "IP-AS address not valid.";
            lblIpAsNotValid.Visible = false;
            // 
            // lblNoIpAsChange
            // 
            lblNoIpAsChange.AutoSize = true;
            lblNoIpAsChange.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNoIpAsChange.ForeColor = Color.Red;
            lblNoIpAsChange.Location = new System.Drawing.Point(8, 139);
            lblNoIpAsChange.Name = "lblNoIpAsChange";
            lblNoIpAsChange.Size = new Size(360, 15);
            lblNoIpAsChange.TabIndex = 30;
            lblNoIpAsChange.Text = "ELNENEX+ is active and in Data Exhange. No change of IP-AS possible.";
            lblNoIpAsChange.Visible = false;
            // 
            // btnSetIpAs
            // 
            btnSetIpAs.AutoSize = true;
            btnSetIpAs.Location = new System.Drawing.Point(11, 105);
            btnSetIpAs.Margin = new Padding(3, 2, 3, 2);
            btnSetIpAs.Name = "btnSetIpAs";
            btnSetIpAs.Size = new Size(138, 26);
            btnSetIpAs.TabIndex = 34;
            btnSetIpAs.Text = "Set IP-AS settings";
            btnSetIpAs.UseVisualStyleBackColor = true;
            btnSetIpAs.Click += btnSetIpAs_Click;
            // 
            // cmbDhcpAs
            // 
            cmbDhcpAs.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDhcpAs.FormattingEnabled = true;
            cmbDhcpAs.Items.AddRange(new object[] { "Enabled", "Disabled" });
            cmbDhcpAs.Location = new System.Drawing.Point(158, 70);
            cmbDhcpAs.Margin = new Padding(3, 2, 3, 2);
            cmbDhcpAs.Name = "cmbDhcpAs";
            cmbDhcpAs.Size = new Size(142, 23);
            cmbDhcpAs.TabIndex = 33;
            cmbDhcpAs.SelectedIndexChanged += cmbDhcpAs_SelectedIndexChanged;
            // 
            // lblDhcpAsHeader
            // 
            lblDhcpAsHeader.AutoSize = true;
            lblDhcpAsHeader.Location = new System.Drawing.Point(8, 70);
            lblDhcpAsHeader.Name = "lblDhcpAsHeader";
            lblDhcpAsHeader.Size = new Size(119, 15);
            lblDhcpAsHeader.TabIndex = 27;
            lblDhcpAsHeader.Text = "IP-AS DHCP Support:";
            // 
            // txtSubnetAs
            // 
            txtSubnetAs.Location = new System.Drawing.Point(158, 25);
            txtSubnetAs.Margin = new Padding(3, 2, 3, 2);
            txtSubnetAs.Name = "txtSubnetAs";
            txtSubnetAs.Size = new Size(142, 23);
            txtSubnetAs.TabIndex = 31;
            txtSubnetAs.TextChanged += txtSubnetAs_TextChanged;
            // 
            // txtGatewayAs
            // 
            txtGatewayAs.Location = new System.Drawing.Point(158, 47);
            txtGatewayAs.Margin = new Padding(3, 2, 3, 2);
            txtGatewayAs.Name = "txtGatewayAs";
            txtGatewayAs.Size = new Size(142, 23);
            txtGatewayAs.TabIndex = 32;
            txtGatewayAs.TextChanged += txtGatewayAs_TextChanged;
            // 
            // txtIpAs
            // 
            txtIpAs.Location = new System.Drawing.Point(158, 2);
            txtIpAs.Margin = new Padding(3, 2, 3, 2);
            txtIpAs.Name = "txtIpAs";
            txtIpAs.Size = new Size(142, 23);
            txtIpAs.TabIndex = 30;
            txtIpAs.TextChanged += txtIpAs_TextChanged;
            // 
            // lblGatewayAsHeader
            // 
            lblGatewayAsHeader.AutoSize = true;
            lblGatewayAsHeader.Location = new System.Drawing.Point(8, 47);
            lblGatewayAsHeader.Name = "lblGatewayAsHeader";
            lblGatewayAsHeader.Size = new Size(96, 15);
            lblGatewayAsHeader.TabIndex = 23;
            lblGatewayAsHeader.Text = "Default Gateway:";
            // 
            // lblSubnetAsHeader
            // 
            lblSubnetAsHeader.AutoSize = true;
            lblSubnetAsHeader.Location = new System.Drawing.Point(8, 25);
            lblSubnetAsHeader.Name = "lblSubnetAsHeader";
            lblSubnetAsHeader.Size = new Size(78, 15);
            lblSubnetAsHeader.TabIndex = 22;
            lblSubnetAsHeader.Text = "Subnet mask:";
            // 
            // lblIpAsHeader
            // 
            lblIpAsHeader.AutoSize = true;
            lblIpAsHeader.Location = new System.Drawing.Point(8, 2);
            lblIpAsHeader.Name = "lblIpAsHeader";
            lblIpAsHeader.Size = new Size(82, 15);
            lblIpAsHeader.TabIndex = 21;
            lblIpAsHeader.Text = "IP-AS address:";
            // 
            // macs
            // 
            macs.BackColor = System.Drawing.SystemColors.Control;
            macs.Controls.Add(lblMacDbg);
            macs.Controls.Add(lblMacP2);
            macs.Controls.Add(lblMacP1);
            macs.Controls.Add(lblMacSb);
            macs.Controls.Add(lblMacAs);
            macs.Controls.Add(lblMacDbgHeader);
            macs.Controls.Add(lblMacP2Header);
            macs.Controls.Add(lblMacP1Header);
            macs.Controls.Add(lblMacSbHeader);
            macs.Controls.Add(lblMacAsHeader);
            macs.Location = new System.Drawing.Point(4, 27);
            macs.Margin = new Padding(3, 2, 3, 2);
            macs.Name = "macs";
            macs.Padding = new Padding(3, 2, 3, 2);
            macs.Size = new Size(538, 294);
            macs.TabIndex = 2;
            macs.Text = "MAC addresses";
            // 
            // lblMacDbg
            // 
            lblMacDbg.AutoSize = true;
            lblMacDbg.Location = new System.Drawing.Point(183, 86);
            lblMacDbg.Name = "lblMacDbg";
            lblMacDbg.Size = new Size(72, 15);
            lblMacDbg.TabIndex = 14;
            lblMacDbg.Text = "macAddress";
            // 
            // lblMacP2
            // 
            lblMacP2.AutoSize = true;
            lblMacP2.Location = new System.Drawing.Point(183, 65);
            lblMacP2.Name = "lblMacP2";
            lblMacP2.Size = new Size(72, 15);
            lblMacP2.TabIndex = 13;
            lblMacP2.Text = "macAddress";
            // 
            // lblMacP1
            // 
            lblMacP1.AutoSize = true;
            lblMacP1.Location = new System.Drawing.Point(183, 44);
            lblMacP1.Name = "lblMacP1";
            lblMacP1.Size = new Size(72, 15);
            lblMacP1.TabIndex = 12;
            lblMacP1.Text = "macAddress";
            // 
            // lblMacSb
            // 
            lblMacSb.AutoSize = true;
            lblMacSb.Location = new System.Drawing.Point(183, 23);
            lblMacSb.Name = "lblMacSb";
            lblMacSb.Size = new Size(72, 15);
            lblMacSb.TabIndex = 11;
            lblMacSb.Text = "macAddress";
            // 
            // lblMacAs
            // 
            lblMacAs.AutoSize = true;
            lblMacAs.Location = new System.Drawing.Point(183, 2);
            lblMacAs.Name = "lblMacAs";
            lblMacAs.Size = new Size(72, 15);
            lblMacAs.TabIndex = 10;
            lblMacAs.Text = "macAddress";
            // 
            // lblMacDbgHeader
            // 
            lblMacDbgHeader.AutoSize = true;
            lblMacDbgHeader.Location = new System.Drawing.Point(8, 86);
            lblMacDbgHeader.Name = "lblMacDbgHeader";
            lblMacDbgHeader.Size = new Size(117, 15);
            lblMacDbgHeader.TabIndex = 4;
            lblMacDbgHeader.Text = "MAC-Debug address";
            // 
            // lblMacP2Header
            // 
            lblMacP2Header.AutoSize = true;
            lblMacP2Header.Location = new System.Drawing.Point(8, 65);
            lblMacP2Header.Name = "lblMacP2Header";
            lblMacP2Header.Size = new Size(113, 15);
            lblMacP2Header.TabIndex = 3;
            lblMacP2Header.Text = "MAC-Port 2 address";
            // 
            // lblMacP1Header
            // 
            lblMacP1Header.AutoSize = true;
            lblMacP1Header.Location = new System.Drawing.Point(8, 44);
            lblMacP1Header.Name = "lblMacP1Header";
            lblMacP1Header.Size = new Size(113, 15);
            lblMacP1Header.TabIndex = 2;
            lblMacP1Header.Text = "MAC-Port 1 address";
            // 
            // lblMacSbHeader
            // 
            lblMacSbHeader.AutoSize = true;
            lblMacSbHeader.Location = new System.Drawing.Point(8, 23);
            lblMacSbHeader.Name = "lblMacSbHeader";
            lblMacSbHeader.Size = new Size(95, 15);
            lblMacSbHeader.TabIndex = 1;
            lblMacSbHeader.Text = "MAC-SB address";
            // 
            // lblMacAsHeader
            // 
            lblMacAsHeader.AutoSize = true;
            lblMacAsHeader.Location = new System.Drawing.Point(8, 2);
            lblMacAsHeader.Name = "lblMacAsHeader";
            lblMacAsHeader.Size = new Size(96, 15);
            lblMacAsHeader.TabIndex = 0;
            lblMacAsHeader.Text = "MAC-AS address";
            // 
            // swOptions
            // 
            swOptions.Controls.Add(btnAddLicense);
            swOptions.Controls.Add(lblOpcUaStatus);
            swOptions.Controls.Add(lblEcoRtStatus);
            swOptions.Controls.Add(lblCodesysStatus);
            swOptions.Controls.Add(lblOpcUaLicense);
            swOptions.Controls.Add(lblEcoRtLicense);
            swOptions.Controls.Add(lblCodesysLicense);
            swOptions.Controls.Add(lblOpcUaHeader);
            swOptions.Controls.Add(lblEcoRtHeader);
            swOptions.Controls.Add(lblCodesysHeader);
            swOptions.Location = new System.Drawing.Point(4, 27);
            swOptions.Margin = new Padding(3, 2, 3, 2);
            swOptions.Name = "swOptions";
            swOptions.Padding = new Padding(3, 2, 3, 2);
            swOptions.Size = new Size(538, 294);
            swOptions.TabIndex = 4;
            swOptions.Text = "SW options";
            swOptions.UseVisualStyleBackColor = true;
            // 
            // btnAddLicense
            // 
            btnAddLicense.AutoSize = true;
            btnAddLicense.Location = new System.Drawing.Point(11, 68);
            btnAddLicense.Margin = new Padding(3, 2, 3, 2);
            btnAddLicense.Name = "btnAddLicense";
            btnAddLicense.Size = new Size(104, 27);
            btnAddLicense.TabIndex = 50;
            btnAddLicense.Text = "Add license";
            btnAddLicense.UseVisualStyleBackColor = true;
            btnAddLicense.Click += btnAddLicense_Click;
            // 
            // lblOpcUaStatus
            // 
            lblOpcUaStatus.AutoSize = true;
            lblOpcUaStatus.Location = new System.Drawing.Point(280, 44);
            lblOpcUaStatus.Name = "lblOpcUaStatus";
            lblOpcUaStatus.Size = new Size(38, 15);
            lblOpcUaStatus.TabIndex = 8;
            lblOpcUaStatus.Text = "status";
            // 
            // lblEcoRtStatus
            // 
            lblEcoRtStatus.AutoSize = true;
            lblEcoRtStatus.Location = new System.Drawing.Point(280, 23);
            lblEcoRtStatus.Name = "lblEcoRtStatus";
            lblEcoRtStatus.Size = new Size(38, 15);
            lblEcoRtStatus.TabIndex = 7;
            lblEcoRtStatus.Text = "status";
            // 
            // lblCodesysStatus
            // 
            lblCodesysStatus.AutoSize = true;
            lblCodesysStatus.Location = new System.Drawing.Point(280, 2);
            lblCodesysStatus.Name = "lblCodesysStatus";
            lblCodesysStatus.Size = new Size(38, 15);
            lblCodesysStatus.TabIndex = 6;
            lblCodesysStatus.Text = "status";
            // 
            // lblOpcUaLicense
            // 
            lblOpcUaLicense.AutoSize = true;
            lblOpcUaLicense.Location = new System.Drawing.Point(150, 44);
            lblOpcUaLicense.Name = "lblOpcUaLicense";
            lblOpcUaLicense.Size = new Size(43, 15);
            lblOpcUaLicense.TabIndex = 5;
            lblOpcUaLicense.Text = "license";
            // 
            // lblEcoRtLicense
            // 
            lblEcoRtLicense.AutoSize = true;
            lblEcoRtLicense.Location = new System.Drawing.Point(150, 23);
            lblEcoRtLicense.Name = "lblEcoRtLicense";
            lblEcoRtLicense.Size = new Size(43, 15);
            lblEcoRtLicense.TabIndex = 4;
            lblEcoRtLicense.Text = "license";
            // 
            // lblCodesysLicense
            // 
            lblCodesysLicense.AutoSize = true;
            lblCodesysLicense.Location = new System.Drawing.Point(150, 2);
            lblCodesysLicense.Name = "lblCodesysLicense";
            lblCodesysLicense.Size = new Size(43, 15);
            lblCodesysLicense.TabIndex = 3;
            lblCodesysLicense.Text = "license";
            // 
            // lblOpcUaHeader
            // 
            lblOpcUaHeader.AutoSize = true;
            lblOpcUaHeader.Location = new System.Drawing.Point(8, 44);
            lblOpcUaHeader.Name = "lblOpcUaHeader";
            lblOpcUaHeader.Size = new Size(50, 15);
            lblOpcUaHeader.TabIndex = 2;
            lblOpcUaHeader.Text = "OPC UA";
            // 
            // lblEcoRtHeader
            // 
            lblEcoRtHeader.AutoSize = true;
            lblEcoRtHeader.Location = new System.Drawing.Point(8, 23);
            lblEcoRtHeader.Name = "lblEcoRtHeader";
            lblEcoRtHeader.Size = new Size(62, 15);
            lblEcoRtHeader.TabIndex = 1;
            lblEcoRtHeader.Text = "EcoRT PLC";
            // 
            // lblCodesysHeader
            // 
            lblCodesysHeader.AutoSize = true;
            lblCodesysHeader.Location = new System.Drawing.Point(8, 2);
            lblCodesysHeader.Name = "lblCodesysHeader";
            lblCodesysHeader.Size = new Size(75, 15);
            lblCodesysHeader.TabIndex = 0;
            lblCodesysHeader.Text = "Codesys PLC";
            // 
            // timeSync
            // 
            timeSync.Controls.Add(lblPlaceholder);
            timeSync.Controls.Add(lblDaySaveEndNotValid);
            timeSync.Controls.Add(lblDaySaveStartNotValid);
            timeSync.Controls.Add(lblNtp4NotValid);
            timeSync.Controls.Add(lblNtp3NotValid);
            timeSync.Controls.Add(lblNtp2NotValid);
            timeSync.Controls.Add(lblNtp1NotValid);
            timeSync.Controls.Add(lblTime);
            timeSync.Controls.Add(lblTimeHeader);
            timeSync.Controls.Add(lblDate);
            timeSync.Controls.Add(lblDateHeader);
            timeSync.Controls.Add(btnPcTimeSync);
            timeSync.Controls.Add(cmbTimeZone);
            timeSync.Controls.Add(btnSetTimeSettings);
            timeSync.Controls.Add(txtDaySaveEnd);
            timeSync.Controls.Add(lblDaylightEnd);
            timeSync.Controls.Add(txtDaySaveStart);
            timeSync.Controls.Add(lblDaylightStart);
            timeSync.Controls.Add(lblTimeZone);
            timeSync.Controls.Add(txtNtpIp4);
            timeSync.Controls.Add(lblNtp4);
            timeSync.Controls.Add(txtNtpIp3);
            timeSync.Controls.Add(lblNtp3);
            timeSync.Controls.Add(txtNtpIp2);
            timeSync.Controls.Add(lblNtp2);
            timeSync.Controls.Add(txtNtpIp1);
            timeSync.Controls.Add(lblNtp1);
            timeSync.Controls.Add(chkNtpStatic);
            timeSync.Location = new System.Drawing.Point(4, 27);
            timeSync.Margin = new Padding(3, 2, 3, 2);
            timeSync.Name = "timeSync";
            timeSync.Padding = new Padding(3, 2, 3, 2);
            timeSync.Size = new Size(538, 294);
            timeSync.TabIndex = 5;
            timeSync.Text = "Time Sync";
            timeSync.UseVisualStyleBackColor = true;
            // 
            // lblPlaceholder
            // 
            lblPlaceholder.AutoSize = true;
            lblPlaceholder.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblPlaceholder.ForeColor = Color.Red;
            lblPlaceholder.Location = new System.Drawing.Point(338, 163);
            lblPlaceholder.Name = "lblPlaceholder";
            lblPlaceholder.Size = new Size(72, 15);
            lblPlaceholder.TabIndex = 76;
            lblPlaceholder.Text = "Placeholder";
            lblPlaceholder.Visible = false;
            // 
            // lblDaySaveEndNotValid
            // 
            lblDaySaveEndNotValid.AutoSize = true;
            lblDaySaveEndNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblDaySaveEndNotValid.ForeColor = Color.Red;
            lblDaySaveEndNotValid.Location = new System.Drawing.Point(338, 208);
            lblDaySaveEndNotValid.Name = "lblDaySaveEndNotValid";
            lblDaySaveEndNotValid.Size = new Size(88, 15);
            lblDaySaveEndNotValid.TabIndex = 75;
            lblDaySaveEndNotValid.Text = "Date not valid.";
            lblDaySaveEndNotValid.Visible = false;
            // 
            // lblDaySaveStartNotValid
            // 
            lblDaySaveStartNotValid.AutoSize = true;
            lblDaySaveStartNotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblDaySaveStartNotValid.ForeColor = Color.Red;
            lblDaySaveStartNotValid.Location = new System.Drawing.Point(338, 185);
            lblDaySaveStartNotValid.Name = "lblDaySaveStartNotValid";
            lblDaySaveStartNotValid.Size = new Size(88, 15);
            lblDaySaveStartNotValid.TabIndex = 74;
            lblDaySaveStartNotValid.Text = "Date not valid.";
            lblDaySaveStartNotValid.Visible = false;
            // 
            // lblNtp4NotValid
            // 
            lblNtp4NotValid.AutoSize = true;
            lblNtp4NotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNtp4NotValid.ForeColor = Color.Red;
            lblNtp4NotValid.Location = new System.Drawing.Point(338, 120);
            lblNtp4NotValid.Name = "lblNtp4NotValid";
            lblNtp4NotValid.Size = new Size(117, 15);
            lblNtp4NotValid.TabIndex = 73;
            lblNtp4NotValid.Text = "IP address not valid.";
            lblNtp4NotValid.Visible = false;
            // 
            // lblNtp3NotValid
            // 
            lblNtp3NotValid.AutoSize = true;
            lblNtp3NotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNtp3NotValid.ForeColor = Color.Red;
            lblNtp3NotValid.Location = new System.Drawing.Point(338, 97);
            lblNtp3NotValid.Name = "lblNtp3NotValid";
            lblNtp3NotValid.Size = new Size(117, 15);
            lblNtp3NotValid.TabIndex = 72;
            lblNtp3NotValid.Text = "IP address not valid.";
            lblNtp3NotValid.Visible = false;
            // 
            // lblNtp2NotValid
            // 
            lblNtp2NotValid.AutoSize = true;
            lblNtp2NotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNtp2NotValid.ForeColor = Color.Red;
            lblNtp2NotValid.Location = new System.Drawing.Point(338, 75);
            lblNtp2NotValid.Name = "lblNtp2NotValid";
            lblNtp2NotValid.Size = new Size(117, 15);
            lblNtp2NotValid.TabIndex = 71;
            lblNtp2NotValid.Text = "IP address not valid.";
            lblNtp2NotValid.Visible = false;
            // 
            // lblNtp1NotValid
            // 
            lblNtp1NotValid.AutoSize = true;
            lblNtp1NotValid.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblNtp1NotValid.ForeColor = Color.Red;
            lblNtp1NotValid.Location = new System.Drawing.Point(338, 52);
            lblNtp1NotValid.Name = "lblNtp1NotValid";
            lblNtp1NotValid.Size = new Size(117, 15);
            lblNtp1NotValid.TabIndex = 70;
            lblNtp1NotValid.Text = "IP address not valid.";
            lblNtp1NotValid.Visible = false;
            // 
            // lblTime
            // 
            lblTime.AutoSize = true;
            lblTime.Location = new System.Drawing.Point(170, 2);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(31, 15);
            lblTime.TabIndex = 21;
            lblTime.Text = "time";
            // 
            // lblTimeHeader
            // 
            lblTimeHeader.AutoSize = true;
            lblTimeHeader.Location = new System.Drawing.Point(126, 2);
            lblTimeHeader.Name = "lblTimeHeader";
            lblTimeHeader.Size = new Size(36, 15);
            lblTimeHeader.TabIndex = 20;
            lblTimeHeader.Text = "Time:";
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(52, 2);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(30, 15);
            lblDate.TabIndex = 19;
            lblDate.Text = "date";
            // 
            // lblDateHeader
            // 
            lblDateHeader.AutoSize = true;
            lblDateHeader.Location = new System.Drawing.Point(8, 2);
            lblDateHeader.Name = "lblDateHeader";
            lblDateHeader.Size = new Size(34, 15);
            lblDateHeader.TabIndex = 18;
            lblDateHeader.Text = "Date:";
            // 
            // btnPcTimeSync
            // 
            btnPcTimeSync.AutoSize = true;
            btnPcTimeSync.Location = new System.Drawing.Point(170, 238);
            btnPcTimeSync.Margin = new Padding(3, 2, 3, 2);
            btnPcTimeSync.Name = "btnPcTimeSync";
            btnPcTimeSync.Size = new Size(142, 26);
            btnPcTimeSync.TabIndex = 69;
            btnPcTimeSync.Text = "Time Sync with PC";
            btnPcTimeSync.UseVisualStyleBackColor = true;
            btnPcTimeSync.Click += btnPcTimeSync_Click;
            // 
            // cmbTimeZone
            // 
            cmbTimeZone.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTimeZone.FormattingEnabled = true;
            cmbTimeZone.Items.AddRange(new object[] { "UTC+14:00", "UTC+13:00", "UTC+12:45", "UTC+12:00", "UTC+11:00", "UTC+10:30", "UTC+10:00", "UTC+09:30", "UTC+09:00", "UTC+08:45", "UTC+08:00", "UTC+07:00", "UTC+06:30", "UTC+06:00", "UTC+05:45", "UTC+05:30", "UTC+05:00", "UTC+04:30", "UTC+04:00", "UTC+03:00", "UTC+02:00", "UTC+01:00", "UTC", "UTC-01:00", "UTC-02:00", "UTC-02:30", "UTC-03:00", "UTC-04:00", "UTC-05:00", "UTC-06:00", "UTC-07:00", "UTC-08:00", "UTC-09:00", "UTC-09:30", "UTC-10:00", "UTC-11:00", "UTC-12:00" });
            cmbTimeZone.Location = new System.Drawing.Point(170, 157);
            cmbTimeZone.Margin = new Padding(3, 2, 3, 2);
            cmbTimeZone.Name = "cmbTimeZone";
            cmbTimeZone.Size = new Size(146, 23);
            cmbTimeZone.TabIndex = 65;
            // 
            // btnSetTimeSettings
            // 
            btnSetTimeSettings.AutoSize = true;
            btnSetTimeSettings.Location = new System.Drawing.Point(10, 238);
            btnSetTimeSettings.Margin = new Padding(3, 2, 3, 2);
            btnSetTimeSettings.Name = "btnSetTimeSettings";
            btnSetTimeSettings.Size = new Size(109, 26);
            btnSetTimeSettings.TabIndex = 68;
            btnSetTimeSettings.Text = "Set time settings";
            btnSetTimeSettings.UseVisualStyleBackColor = true;
            btnSetTimeSettings.Click += btnSetTimeSettings_Click;
            // 
            // txtDaySaveEnd
            // 
            txtDaySaveEnd.Location = new System.Drawing.Point(170, 205);
            txtDaySaveEnd.Margin = new Padding(3, 2, 3, 2);
            txtDaySaveEnd.Name = "txtDaySaveEnd";
            txtDaySaveEnd.Size = new Size(146, 23);
            txtDaySaveEnd.TabIndex = 67;
            toolTipDaySaveTime.SetToolTip(txtDaySaveEnd, "Daylight Saving Time End = > m.w.d\r\nm = month [1, 12]\r\nw = week in month [1, 5]\r\nd = day in week [0, 6] With 0 = Sunday\r\nDaylight Saving Time offset: + 1h\r\nCET: 10.4.0\r\nPST: 11.1.0");
            txtDaySaveEnd.TextChanged += txtDaySaveEnd_TextChanged;
            // 
            // lblDaylightEnd
            // 
            lblDaylightEnd.AutoSize = true;
            lblDaylightEnd.Location = new System.Drawing.Point(8, 207);
            lblDaylightEnd.Name = "lblDaylightEnd";
            lblDaylightEnd.Size = new Size(141, 15);
            lblDaylightEnd.TabIndex = 13;
            lblDaylightEnd.Text = "Daylight saving time end:";
            // 
            // txtDaySaveStart
            // 
            txtDaySaveStart.Location = new System.Drawing.Point(170, 182);
            txtDaySaveStart.Margin = new Padding(3, 2, 3, 2);
            txtDaySaveStart.Name = "txtDaySaveStart";
            txtDaySaveStart.Size = new Size(146, 23);
            txtDaySaveStart.TabIndex = 66;
            toolTipDaySaveTime.SetToolTip(txtDaySaveStart, "Daylight Saving Time Start = > m.w.d\r\nm = month [1, 12]\r\nw = week in month [1, 5]\r\nd = day in week [0, 6] With 0 = Sunday\r\nDaylight Saving Time offset: + 1h\r\nCET: 3.4.0\r\nPST: 3.2.0");
            txtDaySaveStart.TextChanged += txtDaySaveStart_TextChanged;
            // 
            // lblDaylightStart
            // 
            lblDaylightStart.AutoSize = true;
            lblDaylightStart.Location = new System.Drawing.Point(8, 184);
            lblDaylightStart.Name = "lblDaylightStart";
            lblDaylightStart.Size = new Size(144, 15);
            lblDaylightStart.TabIndex = 11;
            lblDaylightStart.Text = "Daylight saving time start:";
            // 
            // lblTimeZone
            // 
            lblTimeZone.AutoSize = true;
            lblTimeZone.Location = new System.Drawing.Point(8, 160);
            lblTimeZone.Name = "lblTimeZone";
            lblTimeZone.Size = new Size(64, 15);
            lblTimeZone.TabIndex = 9;
            lblTimeZone.Text = "Time zone:";
            // 
            // txtNtpIp4
            // 
            txtNtpIp4.Location = new System.Drawing.Point(170, 118);
            txtNtpIp4.Margin = new Padding(3, 2, 3, 2);
            txtNtpIp4.Name = "txtNtpIp4";
            txtNtpIp4.Size = new Size(146, 23);
            txtNtpIp4.TabIndex = 64;
            txtNtpIp4.TextChanged += txtNtpIp4_TextChanged;
            // 
            // lblNtp4
            // 
            lblNtp4.AutoSize = true;
            lblNtp4.Location = new System.Drawing.Point(8, 120);
            lblNtp4.Name = "lblNtp4";
            lblNtp4.Size = new Size(131, 15);
            lblNtp4.TabIndex = 7;
            lblNtp4.Text = "IP address NTP server 4:";
            // 
            // txtNtpIp3
            // 
            txtNtpIp3.Location = new System.Drawing.Point(170, 94);
            txtNtpIp3.Margin = new Padding(3, 2, 3, 2);
            txtNtpIp3.Name = "txtNtpIp3";
            txtNtpIp3.Size = new Size(146, 23);
            txtNtpIp3.TabIndex = 63;
            txtNtpIp3.TextChanged += txtNtpIp3_TextChanged;
            // 
            // lblNtp3
            // 
            lblNtp3.AutoSize = true;
            lblNtp3.Location = new System.Drawing.Point(8, 97);
            lblNtp3.Name = "lblNtp3";
            lblNtp3.Size = new Size(131, 15);
            lblNtp3.TabIndex = 5;
            lblNtp3.Text = "IP address NTP server 3:";
            // 
            // txtNtpIp2
            // 
            txtNtpIp2.Location = new System.Drawing.Point(170, 71);
            txtNtpIp2.Margin = new Padding(3, 2, 3, 2);
            txtNtpIp2.Name = "txtNtpIp2";
            txtNtpIp2.Size = new Size(146, 23);
            txtNtpIp2.TabIndex = 62;
            txtNtpIp2.TextChanged += txtNtpIp2_TextChanged;
            // 
            // lblNtp2
            // 
            lblNtp2.AutoSize = true;
            lblNtp2.Location = new System.Drawing.Point(8, 74);
            lblNtp2.Name = "lblNtp2";
            lblNtp2.Size = new Size(131, 15);
            lblNtp2.TabIndex = 3;
            lblNtp2.Text = "IP address NTP server 2:";
            // 
            // txtNtpIp1
            // 
            txtNtpIp1.Location = new System.Drawing.Point(170, 48);
            txtNtpIp1.Margin = new Padding(3, 2, 3, 2);
            txtNtpIp1.Name = "txtNtpIp1";
            txtNtpIp1.Size = new Size(146, 23);
            txtNtpIp1.TabIndex = 61;
            txtNtpIp1.TextChanged += txtNtpIp1_TextChanged;
            // 
            // lblNtp1
            // 
            lblNtp1.AutoSize = true;
            lblNtp1.Location = new System.Drawing.Point(8, 50);
            lblNtp1.Name = "lblNtp1";
            lblNtp1.Size = new Size(131, 15);
            lblNtp1.TabIndex = 1;
            lblNtp1.Text = "IP address NTP server 1:";
            // 
            // chkNtpStatic
            // 
            chkNtpStatic.AutoSize = true;
            chkNtpStatic.Location = new System.Drawing.Point(11, 20);
            chkNtpStatic.Margin = new Padding(3, 2, 3, 2);
            chkNtpStatic.Name = "chkNtpStatic";
            chkNtpStatic.Size = new Size(231, 19);
            chkNtpStatic.TabIndex = 60;
            chkNtpStatic.Text = "Enable static NTP time synchronization";
            chkNtpStatic.UseVisualStyleBackColor = true;
            chkNtpStatic.CheckedChanged += chkNtpStatic_CheckedChanged;
            // 
            // lblSecurity
            // 
            lblSecurity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblSecurity.AutoSize = true;
            lblSecurity.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblSecurity.ForeColor = Color.Red;
            lblSecurity.Location = new System.Drawing.Point(0, 329);
            lblSecurity.Name = "lblSecurity";
            lblSecurity.Size = new Size(1066, 75);
            lblSecurity.TabIndex = 5;
            lblSecurity.Text = resources.GetString("lblSecurity.Text");
            lblSecurity.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // refreshTimer
            // 
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 3000;
            refreshTimer.Tick += refreshTimer_Tick;
            // 
            // toolTipDaySaveTime
            // 
            toolTipDaySaveTime.AutoPopDelay = 10000;
            toolTipDaySaveTime.InitialDelay = 500;
            toolTipDaySaveTime.ReshowDelay = 100;
            //
            // ChangeSettingsWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(545, 458);
            Controls.Add(lblSecurity);
            Controls.Add(tabs);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "ChangeSettingsWindow";
            StartPosition = FormStartPosition.Manual;
            Text = "ChangeSettings";
            FormClosing += ChangeSettingsWindow_FormClosing;
            tabs.ResumeLayout(false);
            general.ResumeLayout(false);
            general.PerformLayout();
            ipSb.ResumeLayout(false);
            ipSb.PerformLayout();
            ipAs.ResumeLayout(false);
            ipAs.PerformLayout();
            macs.ResumeLayout(false);
            macs.PerformLayout();
            swOptions.ResumeLayout(false);
            swOptions.PerformLayout();
            timeSync.ResumeLayout(false);
            timeSync.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
