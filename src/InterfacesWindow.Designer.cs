namespace TaltaVo {
    partial class InterfacesWindow {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            lblInfo = new Label();
            clbInterfaces = new CheckedListBox();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(12, 9);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(300, 15);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "Select the network adapters to scan for ELNENEX+ stations:";
            // 
            // clbInterfaces
            // 
            clbInterfaces.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            clbInterfaces.CheckOnClick = true;
            clbInterfaces.Location = new Point(12, 32);
            clbInterfaces.Name = "clbInterfaces";
            clbInterfaces.Size = new Size(436, 184);
            clbInterfaces.TabIndex = 1;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(358, 226);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(90, 30);
            btnOk.TabIndex = 2;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // InterfacesWindow
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(460, 268);
            Controls.Add(btnOk);
            Controls.Add(clbInterfaces);
            Controls.Add(lblInfo);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "InterfacesWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ELNENEX+ Detect - Network adapters";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblInfo;
        private CheckedListBox clbInterfaces;
        private Button btnOk;
    }
}
