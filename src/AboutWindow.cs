using System.Reflection;

namespace TaltaVo {
    public partial class AboutWindow : Form {
        public AboutWindow(Point center) {
            InitializeComponent();
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            this.setCenter(center);
        }
    }
}
