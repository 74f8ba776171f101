namespace TaltaVo {
    internal static class StringExtensions {
        /// <summary>
        /// Splitting and then joining drops every listed character. For example, "a-b-" with '-'
        /// gives "ab".
        /// </summary>
        public static string RemoveChars(this string s, char[] removeChars) { var b = s.Split(removeChars, StringSplitOptions.RemoveEmptyEntries); return string.Join("", b); }
        public static string RemoveChar(this string s, char removeChar) { var b = s.Split(removeChar, StringSplitOptions.RemoveEmptyEntries); return string.Join("", b); }
        public static bool IsNotNullOrEmpty(this string s) => !string.IsNullOrEmpty(s);
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);
    }
}
