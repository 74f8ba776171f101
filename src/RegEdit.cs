/*
 * Stores and reads per-user settings as named values under one fixed key in the current user's
 * registry hive, creating that key when it is missing. Any exception is swallowed, so Read then
 * returns the given default and Write does nothing.
 */
namespace TaltaVo {
    internal static class RegEdit {
        const string subkey = @"SOFTWARE\Sample Instruments Inc\ELNENEX+ Detect";
        public static object? Read(string name, object? defaultValue) {
            object? value = null;
            try {
                var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subkey);
                if (key is null) key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subkey);
                value = key?.GetValue(name);
                key?.Dispose();
            }
            catch (Exception) { value = defaultValue; }
            // A missing name also yields null, so the default covers both an absent value and a
            // failed read.
            if (value is null) value = defaultValue;
            return value;
        }
        public static void Write(string name, object? value) {
            try {
                var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subkey, true);
                if (key is null) key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subkey);
                key?.SetValue(name, value!);
                key?.Dispose();
            }
            catch (Exception) { }
        }
    }
}
