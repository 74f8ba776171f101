/*
 * Shows a status message in a form centred on a given point; addText appends to that message.
 */
namespace TaltaVo {
    public partial class StatusWindow : Form {

        public StatusWindow(string text, Point center) {
            InitializeComponent();
            lblStatus.Text = text;
            this.setCenter(center);
        }

        public void addText(string text) {
            lblStatus.Text += text;
        }
    }
}
