namespace TaltaVo {
    partial class TxtWindow {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TxtWindow));
            txtText = new TextBox();
            SuspendLayout();
            // 
            // txtText
            // 
            txtText.Dock = DockStyle.Fill;
            txtText.Location = new Point(0, 0);
            txtText.Margin = new Padding(3, 2, 3, 2);
            txtText.Multiline = true;
            txtText.Name = "txtText";
            txtText.ReadOnly = true;
            txtText.ScrollBars = ScrollBars.Both;
            txtText.Size = new Size(413, 335);
            txtText.TabIndex = 0;
            txtText.WordWrap = false;
            // 
            // TxtWindow
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(413, 335);
            Controls.Add(txtText);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "TxtWindow";
            Text = "TxtWindow";
            Shown += TxtWindow_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TextBox txtText;
    }
}
