using System.Net;

namespace TaltaVo.Tests
{
    public class SettingsWindowTests
    {
        private static T control<T>(Form form, string name) => WindowTests.control<T>(form, name);

        private static ChangeSettingsWindow window(bool isNew)
        {
            Is1Station station = new(ScanTests.telegram("000001002003004", "10.98.0.20", "6", "V1.0.25-0010", "0"));
            station.New = isNew;
            return new ChangeSettingsWindow(station, new Point(500, 400), new List<IPAddress> { IPAddress.Parse("10.98.0.30") });
        }

        [Fact]
        public void InputChecksOfAnOldStationsWindow()
        {
            using ChangeSettingsWindow form = window(false);
            TextBox txtIpSb = control<TextBox>(form, "txtIpSb");
            Button btnSetIpSb = control<Button>(form, "btnSetIpSb");

            Assert.Equal(new[] { "general", "ipSb" }, control<TabControl>(form, "tabs").TabPages.Cast<TabPage>().Select(x => x.Name));

            txtIpSb.Text = "10.98.0.31";
            Assert.True(btnSetIpSb.Enabled);
            txtIpSb.Text = "10.98.0.256";
            Assert.False(btnSetIpSb.Enabled);
            txtIpSb.Text = "10.98.0.30";
            Assert.False(btnSetIpSb.Enabled);

            TextBox txtSubnetSb = control<TextBox>(form, "txtSubnetSb");
            txtSubnetSb.Text = "255.255.254.0";
            Assert.True(btnSetIpSb.Enabled);
            txtSubnetSb.Text = "255.0.255.0";
            Assert.False(btnSetIpSb.Enabled);

            TextBox txtDeviceName = control<TextBox>(form, "txtDeviceName");
            Button btnSetDeviceName = control<Button>(form, "btnSetDeviceName");
            txtDeviceName.Text = "pump-2";
            Assert.True(btnSetDeviceName.Enabled);
            txtDeviceName.Text = "pump 2!";
            Assert.False(btnSetDeviceName.Enabled);
        }

        [Fact]
        public void DaylightSavingTextMustBeMonthWeekDay()
        {
            using ChangeSettingsWindow form = window(true);
            TextBox txtDaySaveStart = control<TextBox>(form, "txtDaySaveStart");
            Button btnSetTimeSettings = control<Button>(form, "btnSetTimeSettings");

            txtDaySaveStart.Text = "3.5.0";
            Assert.True(btnSetTimeSettings.Enabled);
            foreach (string text in new[] { "13.1.0", "3.6.0", "3.5.7", "3-5-0" })
            {
                txtDaySaveStart.Text = text;
                Assert.False(btnSetTimeSettings.Enabled, text);
            }
        }
    }
}
