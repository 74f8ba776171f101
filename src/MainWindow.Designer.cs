namespace TaltaVo
{
    using System.Windows.Forms;

    partial class MainWindow
    {
        private System.ComponentModel.IContainer? components = null;
        private Button btnScan;
        private Button btnAbout;
        private Button btnExport;
        private DataGridView dgvStations;
        private SaveFileDialog saveCsv;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Button btnIs1Settings;
        private DataGridViewTextBoxColumn dgvStationsColNo;
        private DataGridViewTextBoxColumn dgvStationsColCpuSerial;
        private DataGridViewTextBoxColumn dgvStationsColMacAs;
        private DataGridViewTextBoxColumn dgvStationsColName;
        private DataGridViewTextBoxColumn dgvStationsColIpSb;
        private DataGridViewTextBoxColumn dgvStationsColSubnet;
        private DataGridViewTextBoxColumn dgvStationsColGateway;
        private DataGridViewTextBoxColumn dgvStationsColDhcp;
        private DataGridViewTextBoxColumn dgvStationsColProt;
        private DataGridViewTextBoxColumn dgvStationsColIpAs;
        private DataGridViewTextBoxColumn dgvStationsColSbAddr;
        private DataGridViewTextBoxColumn dgvStationsColSlot;
        private DataGridViewTextBoxColumn dgvStationsColType;
        private DataGridViewTextBoxColumn dgvStationsColFwVer;
        private DataGridViewTextBoxColumn dgvStationsColHwRev;
        private DataGridViewTextBoxColumn dgvStationsColSocketSerial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            btnScan = new Button();
            btnAbout = new Button();
            btnExport = new Button();
            dgvStations = new DataGridView();
            dgvStationsColNo = new DataGridViewTextBoxColumn();
            dgvStationsColCpuSerial = new DataGridViewTextBoxColumn();
            dgvStationsColMacAs = new DataGridViewTextBoxColumn();
            dgvStationsColName = new DataGridViewTextBoxColumn();
            dgvStationsColIpSb = new DataGridViewTextBoxColumn();
            dgvStationsColSubnet = new DataGridViewTextBoxColumn();
            dgvStationsColGateway = new DataGridViewTextBoxColumn();
            dgvStationsColDhcp = new DataGridViewTextBoxColumn();
            dgvStationsColProt = new DataGridViewTextBoxColumn();
            dgvStationsColIpAs = new DataGridViewTextBoxColumn();
            dgvStationsColSbAddr = new DataGridViewTextBoxColumn();
            dgvStationsColSlot = new DataGridViewTextBoxColumn();
            dgvStationsColType = new DataGridViewTextBoxColumn();
            dgvStationsColFwVer = new DataGridViewTextBoxColumn();
            dgvStationsColHwRev = new DataGridViewTextBoxColumn();
            dgvStationsColSocketSerial = new DataGridViewTextBoxColumn();
            saveCsv = new SaveFileDialog();
            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            btnIs1Settings = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvStations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            SuspendLayout();
            // 
            // btnScan
            // 
            btnScan.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnScan.AutoSize = true;
            btnScan.Location = new System.Drawing.Point(1427, 126);
            btnScan.Name = "btnScan";
            btnScan.Size = new System.Drawing.Size(143, 38);
            btnScan.TabIndex = 0;
            btnScan.Text = "Scan network";
            btnScan.UseVisualStyleBackColor = true;
            btnScan.Click += btnScan_Click;
            btnScan.MouseDown += btnScan_MouseDown;
            // 
            // btnAbout
            // 
            btnAbout.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnAbout.AutoSize = true;
            btnAbout.Location = new System.Drawing.Point(1427, 270);
            btnAbout.Name = "btnAbout";
            btnAbout.Size = new System.Drawing.Size(143, 38);
            btnAbout.TabIndex = 3;
            btnAbout.Text = "About";
            btnAbout.UseVisualStyleBackColor = true;
            btnAbout.Click += btnAbout_Click;
            // 
            // btnExport
            // 
            btnExport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnExport.AutoSize = true;
            btnExport.Location = new System.Drawing.Point(1427, 222);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(143, 38);
            btnExport.TabIndex = 2;
            btnExport.Text = "Export to CSV";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // dgvStations
            // 
            dgvStations.AllowUserToAddRows = false;
            dgvStations.AllowUserToDeleteRows = false;
            dgvStations.AllowUserToResizeRows = false;
            dgvStations.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            dgvStations.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvStations.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvStations.Columns.AddRange(new DataGridViewColumn[] { dgvStationsColNo, dgvStationsColCpuSerial, dgvStationsColMacAs, dgvStationsColName, dgvStationsColIpSb, dgvStationsColSubnet, dgvStationsColGateway, dgvStationsColDhcp, dgvStationsColProt, dgvStationsColIpAs, dgvStationsColSbAddr, dgvStationsColSlot, dgvStationsColType, dgvStationsColFwVer, dgvStationsColHwRev, dgvStationsColSocketSerial });
            dgvStations.Location = new System.Drawing.Point(13, 126);
            dgvStations.MultiSelect = false;
            dgvStations.Name = "dgvStations";
            dgvStations.ReadOnly = true;
            dgvStations.RowHeadersVisible = false;
            dgvStations.RowHeadersWidth = 51;
            dgvStations.RowTemplate.Height = 25;
            dgvStations.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvStations.Size = new System.Drawing.Size(1402, 404);
            dgvStations.TabIndex = 4;
            dgvStations.CellDoubleClick += dgvStations_CellDoubleClick;
            dgvStations.CellMouseDown += dgvStations_CellMouseDown;
            dgvStations.ColumnDividerDoubleClick += dgvStations_ColumnDividerDoubleClick;
            dgvStations.KeyDown += dgvStations_KeyDown;
            // 
            // dgvStationsColNo
            // 
            dgvStationsColNo.HeaderText = "No.";
            dgvStationsColNo.MinimumWidth = 6;
            dgvStationsColNo.Name = "dgvStationsColNo";
            dgvStationsColNo.ReadOnly = true;
            dgvStationsColNo.Width = 60;
            // 
            // dgvStationsColCpuSerial
            // 
            dgvStationsColCpuSerial.HeaderText = "CPU serial number";
            dgvStationsColCpuSerial.MinimumWidth = 6;
            dgvStationsColCpuSerial.Name = "dgvStationsColCpuSerial";
            dgvStationsColCpuSerial.ReadOnly = true;
            dgvStationsColCpuSerial.Width = 125;
            // 
            // dgvStationsColMacAs
            // 
            dgvStationsColMacAs.HeaderText = "MAC-AS address";
            dgvStationsColMacAs.MinimumWidth = 6;
            dgvStationsColMacAs.Name = "dgvStationsColMacAs";
            dgvStationsColMacAs.ReadOnly = true;
            dgvStationsColMacAs.Width = 125;
            // 
            // dgvStationsColName
            // 
            dgvStationsColName.HeaderText = "Device name";
            dgvStationsColName.MinimumWidth = 6;
            dgvStationsColName.Name = "dgvStationsColName";
            dgvStationsColName.ReadOnly = true;
            dgvStationsColName.Width = 125;
            // 
            // dgvStationsColIpSb
            // 
            dgvStationsColIpSb.HeaderText = "IP-SB address";
            dgvStationsColIpSb.MinimumWidth = 6;
            dgvStationsColIpSb.Name = "dgvStationsColIpSb";
            dgvStationsColIpSb.ReadOnly = true;
            dgvStationsColIpSb.Width = 125;
            // 
            // dgvStationsColSubnet
            // 
            dgvStationsColSubnet.HeaderText = "Subnet mask";
            dgvStationsColSubnet.MinimumWidth = 6;
            dgvStationsColSubnet.Name = "dgvStationsColSubnet";
            dgvStationsColSubnet.ReadOnly = true;
            dgvStationsColSubnet.Width = 125;
            // 
            // dgvStationsColGateway
            // 
            dgvStationsColGateway.HeaderText = "Default gateway";
            dgvStationsColGateway.MinimumWidth = 6;
            dgvStationsColGateway.Name = "dgvStationsColGateway";
            dgvStationsColGateway.ReadOnly = true;
            dgvStationsColGateway.Width = 125;
            // 
            // dgvStationsColDhcp
            // 
            dgvStationsColDhcp.HeaderText = "DHCP";
            dgvStationsColDhcp.MinimumWidth = 6;
            dgvStationsColDhcp.Name = "dgvStationsColDhcp";
            dgvStationsColDhcp.ReadOnly = true;
            dgvStationsColDhcp.Width = 125;
            // 
            // dgvStationsColProt
            // 
            dgvStationsColProt.HeaderText = "Protocol";
            dgvStationsColProt.MinimumWidth = 6;
            dgvStationsColProt.Name = "dgvStationsColProt";
            dgvStationsColProt.ReadOnly = true;
            dgvStationsColProt.Width = 125;
            // 
            // dgvStationsColIpAs
            // 
            dgvStationsColIpAs.HeaderText = "IP-AS address";
            dgvStationsColIpAs.MinimumWidth = 6;
            dgvStationsColIpAs.Name = "dgvStationsColIpAs";
            dgvStationsColIpAs.ReadOnly = true;
            dgvStationsColIpAs.Width = 125;
            // 
            // dgvStationsColSbAddr
            // 
            dgvStationsColSbAddr.HeaderText = "SB / RS485 address";
            dgvStationsColSbAddr.MinimumWidth = 6;
            dgvStationsColSbAddr.Name = "dgvStationsColSbAddr";
            dgvStationsColSbAddr.ReadOnly = true;
            dgvStationsColSbAddr.Width = 125;
            // 
            // dgvStationsColSlot
            // 
            dgvStationsColSlot.HeaderText = "Slot";
            dgvStationsColSlot.MinimumWidth = 6;
            dgvStationsColSlot.Name = "dgvStationsColSlot";
            dgvStationsColSlot.ReadOnly = true;
            dgvStationsColSlot.Width = 125;
            // 
            // dgvStationsColType
            // 
            dgvStationsColType.HeaderText = "Type";
            dgvStationsColType.MinimumWidth = 6;
            dgvStationsColType.Name = "dgvStationsColType";
            dgvStationsColType.ReadOnly = true;
            dgvStationsColType.Width = 125;
            // 
            // dgvStationsColFwVer
            // 
            dgvStationsColFwVer.HeaderText = "Firmware version";
            dgvStationsColFwVer.MinimumWidth = 6;
            dgvStationsColFwVer.Name = "dgvStationsColFwVer";
            dgvStationsColFwVer.ReadOnly = true;
            dgvStationsColFwVer.Width = 125;
            // 
            // dgvStationsColHwRev
            // 
            dgvStationsColHwRev.HeaderText = "Hardware revision";
            dgvStationsColHwRev.Name = "dgvStationsColHwRev";
            dgvStationsColHwRev.ReadOnly = true;
            // 
            // dgvStationsColSocketSerial
            // 
            dgvStationsColSocketSerial.HeaderText = "Socket serial number";
            dgvStationsColSocketSerial.MinimumWidth = 6;
            dgvStationsColSocketSerial.Name = "dgvStationsColSocketSerial";
            dgvStationsColSocketSerial.ReadOnly = true;
            dgvStationsColSocketSerial.Width = 125;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(404, 113);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new System.Drawing.Point(761, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(821, 113);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 7;
            pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            pictureBox3.Image = (System.Drawing.Image)resources.GetObject("pictureBox3.Image");
            pictureBox3.Location = new System.Drawing.Point(0, 0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(1360, 113);
            pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox3.TabIndex = 8;
            pictureBox3.TabStop = false;
            // 
            // btnIs1Settings
            // 
            btnIs1Settings.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnIs1Settings.AutoSize = true;
            btnIs1Settings.Location = new System.Drawing.Point(1427, 174);
            btnIs1Settings.Name = "btnIs1Settings";
            btnIs1Settings.Size = new System.Drawing.Size(143, 38);
            btnIs1Settings.TabIndex = 1;
            btnIs1Settings.Text = "ELNENEX+ settings";
            btnIs1Settings.UseVisualStyleBackColor = true;
            btnIs1Settings.Click += btnIs1Settings_Click;
            // 
            // MainWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1582, 543);
            Controls.Add(btnIs1Settings);
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);
            Controls.Add(dgvStations);
            Controls.Add(btnExport);
            Controls.Add(btnAbout);
            Controls.Add(btnScan);
            Controls.Add(pictureBox3);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(1240, 380);
            Name = "MainWindow";
            Text = "ELNENEX+ Detect - Ethernet search and configuration tool for R. SYNEDOR ELNENEX+ remote I/O system";
            Shown += MainWindow_Shown;
            ((System.ComponentModel.ISupportInitialize)dgvStations).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
