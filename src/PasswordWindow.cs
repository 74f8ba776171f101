using System.Text.Json;
using System.Text.Json.Serialization;

namespace TaltaVo {
    internal partial class PasswordWindow : Form {
        private readonly Is1Station _is1Station;
        private readonly JsonSerializerOptions options = new() { IncludeFields = true };

        public PasswordWindow(Is1Station is1Station, Point center) {
            InitializeComponent();
            _is1Station = is1Station;
            this.setCenter(center);
        }
        /// <summary>
        /// The station checks the password; only its Result 0 opens the settings.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            btnOk.Enabled = false;
            PasswordStruct passwordStruct = new PasswordStruct { password = txtPassword.Text, result = 1, error = "" };
            JsonElement data = JsonSerializer.SerializeToElement(passwordStruct, options);
            JsonElement result = _is1Station.sendCommand(Constants.is1Cmds.Password, data);
            try {
                passwordStruct = JsonSerializer.Deserialize<PasswordStruct>(result, options);
                if (passwordStruct.result == 0) {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else Constants.Error("Error during operation:\n" + passwordStruct.error);
            }
            catch (Exception) { Constants.Error("No valid response received!\nPlease try again!"); }
            btnOk.Enabled = true;
        }
        struct PasswordStruct {
            [JsonPropertyName("Password")]
            public string password { get; set; }
            [JsonPropertyName("Result")]
            public int result { get; set; }
            [JsonPropertyName("Error")]
            public string error { get; set; }
        }
    }
}
