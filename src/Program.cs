namespace TaltaVo {
    internal static class ApplicationConfiguration {
        /// <summary>
        /// These calls must run before the first window is created.
        /// </summary>
        public static void Initialize() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
        }
    }
}
