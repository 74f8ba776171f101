namespace TaltaVo {
    internal static class Program {
        /// <summary>
        /// The adapter dialog opens from MainWindow's constructor, before the main window shows.
        /// </summary>
        [STAThread]
        static void Main() {
            ApplicationConfiguration.Initialize();
            Application.Run(new MainWindow());
        }
    }
    internal static class ApplicationConfiguration {
        /// <summary>
        /// These calls must run before the first window is created.
        /// </summary>
        public static void Initialize() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if NET
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
