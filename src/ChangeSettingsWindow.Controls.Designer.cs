namespace TaltaVo
{
    internal partial class ChangeSettingsWindow
    {
        private System.Windows.Forms.TabControl tabs;

        private System.Windows.Forms.TabPage ipSb;

        private System.Windows.Forms.TabPage ipAs;

        private System.Windows.Forms.TabPage macs;

        private System.Windows.Forms.Label lblSecurity;

        private System.Windows.Forms.ComboBox cmbDhcpSb;

        private System.Windows.Forms.Label lblDhcpSbHeader;

        private System.Windows.Forms.TextBox txtSubnetSb;

        private System.Windows.Forms.TextBox txtGatewaySb;

        private System.Windows.Forms.TextBox txtIpSb;

        private System.Windows.Forms.Label lblGatewaySbHeader;

        private System.Windows.Forms.Label lblSubnetSbHeader;

        private System.Windows.Forms.Label lblIpSbHeader;

        private System.Windows.Forms.ComboBox cmbDhcpAs;

        private System.Windows.Forms.Label lblDhcpAsHeader;

        private System.Windows.Forms.TextBox txtSubnetAs;

        private System.Windows.Forms.TextBox txtGatewayAs;

        private System.Windows.Forms.TextBox txtIpAs;

        private System.Windows.Forms.Label lblGatewayAsHeader;

        private System.Windows.Forms.Label lblSubnetAsHeader;

        private System.Windows.Forms.Label lblIpAsHeader;

        private System.Windows.Forms.TabPage general;

        private System.Windows.Forms.Button btnFwVersion;

        private System.Windows.Forms.Button btnLogFile;

        private System.Windows.Forms.Button btnReboot;

        private System.Windows.Forms.TextBox txtDeviceName;

        private System.Windows.Forms.Label lblDeviceNameHeader;

        private System.Windows.Forms.Label lblMacAsHeader;

        private System.Windows.Forms.Label lblMacDbgHeader;

        private System.Windows.Forms.Label lblMacP2Header;

        private System.Windows.Forms.Label lblMacP1Header;

        private System.Windows.Forms.Label lblMacSbHeader;

        private System.Windows.Forms.TabPage swOptions;

        private System.Windows.Forms.Button btnWebserver;

        private System.Windows.Forms.Label lblOpcUaHeader;

        private System.Windows.Forms.Label lblEcoRtHeader;

        private System.Windows.Forms.Label lblCodesysHeader;
        
        private System.Windows.Forms.Label lblOpcUaStatus;

        private System.Windows.Forms.Label lblEcoRtStatus;

        private System.Windows.Forms.Label lblCodesysStatus;

        private System.Windows.Forms.Label lblOpcUaLicense;

        private System.Windows.Forms.Label lblEcoRtLicense;

        private System.Windows.Forms.Label lblCodesysLicense;

        private System.Windows.Forms.Button btnSetIpSb;

        private System.Windows.Forms.Button btnSetIpAs;

        private System.Windows.Forms.Button btnSetDeviceName;

        private System.Windows.Forms.Label lblMacDbg;

        private System.Windows.Forms.Label lblMacP2;

        private System.Windows.Forms.Label lblMacP1;

        private System.Windows.Forms.Label lblMacSb;

        private System.Windows.Forms.Label lblMacAs;

        private System.Windows.Forms.Label lblWrongName;

        private System.Windows.Forms.CheckBox chkBlink;

        private System.Windows.Forms.Label lblNoIpSbChange;

        private System.Windows.Forms.Label lblNoIpAsChange;

        private System.Windows.Forms.Label lblGatewaySbNotValid;

        private System.Windows.Forms.Label lblSubnetSbNotValid;

        private System.Windows.Forms.Label lblIpSbNotValid;

        private System.Windows.Forms.Label lblGatewayAsNotValid;

        private System.Windows.Forms.Label lblSubnetAsNotValid;

        private System.Windows.Forms.Label lblIpAsNotValid;

        private System.Windows.Forms.TabPage timeSync;

        private System.Windows.Forms.CheckBox chkNtpStatic;

        private System.Windows.Forms.TextBox txtNtpIp4;

        private System.Windows.Forms.Label lblNtp4;

        private System.Windows.Forms.TextBox txtNtpIp3;
        
        private System.Windows.Forms.Label lblNtp3;

        private System.Windows.Forms.TextBox txtNtpIp2;
        
        private System.Windows.Forms.Label lblNtp2;

        private System.Windows.Forms.TextBox txtNtpIp1;
        
        private System.Windows.Forms.Label lblNtp1;

        private System.Windows.Forms.TextBox txtDaySaveEnd;

        private System.Windows.Forms.Label lblDaylightEnd;

        private System.Windows.Forms.TextBox txtDaySaveStart;
        
        private System.Windows.Forms.Label lblDaylightStart;

        private System.Windows.Forms.Label lblTimeZone;

        private System.Windows.Forms.Button btnSetTimeSettings;

        private System.Windows.Forms.ComboBox cmbTimeZone;
        
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.Windows.Forms.Label lblNoState;

        private System.Windows.Forms.Button btnPcTimeSync;

        private System.Windows.Forms.Label lblTime;

        private System.Windows.Forms.Label lblTimeHeader;

        private System.Windows.Forms.Label lblDate;

        private System.Windows.Forms.Label lblDateHeader;

        private System.Windows.Forms.Label lblWebserverNotAccessible;
        
        private System.Windows.Forms.Button btnAddLicense;

        private System.ComponentModel.BackgroundWorker backgroundWorker2;

        private System.Windows.Forms.Button btnFactoryReset;

        private System.Windows.Forms.Label lblFactoryReset;

        private System.Windows.Forms.Timer refreshTimer;
        #region Windows Form Designer generated code
        private System.Windows.Forms.Button btnStopSwupdate;
        private System.Windows.Forms.Label lblNtp4NotValid;
        private System.Windows.Forms.Label lblNtp3NotValid;
        private System.Windows.Forms.Label lblNtp2NotValid;
        private System.Windows.Forms.Label lblNtp1NotValid;
        private System.Windows.Forms.Label lblDaySaveEndNotValid;
        private System.Windows.Forms.Label lblDaySaveStartNotValid;
        private System.Windows.Forms.Label lblPlaceholder;
        private System.Windows.Forms.Label lblNoReboot;
        private System.Windows.Forms.ToolTip toolTipDaySaveTime;
        #endregion
    }
}
