/*
 * Shows text read-only in a form whose size is restored from, and saved to, the registry.
 */
namespace TaltaVo {
    public partial class TxtWindow : Form {
        public TxtWindow(string text, string title) {
            InitializeComponent();
            // The multiline TextBox only breaks lines on CRLF.
            text = text.Replace("\n", "\r\n");
            txtText.Text = text;
            txtText.Select(0, 0);
            this.Text = title;
            Width = (int)RegEdit.Read("TxtWindow Width", Width);
            Height = (int)RegEdit.Read("TxtWindow Height", Height);
        }
        private void TxtWindow_SizeChanged(object sender, EventArgs e) {
            RegEdit.Write("TxtWindow Width", Width);
            RegEdit.Write("TxtWindow Height", Height);
        }
        private void TxtWindow_Shown(object sender, EventArgs e) {
            // Attaching here keeps the constructor's own size assignments from being written back.
            SizeChanged += TxtWindow_SizeChanged;
        }
    }
}
