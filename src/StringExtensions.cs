/*
 * Character removal splits on the characters and joins the pieces, so "a-b--c" with '-' becomes
 * "abc".
 */
namespace TaltaVo {
    internal static class StringExtensions {
        public static string RemoveChars(this string s, char[] removeChars) => string.Join("", s.Split(removeChars, StringSplitOptions.RemoveEmptyEntries));
        public static string RemoveChar(this string s, char removeChar) => string.Join("", s.Split(removeChar, StringSplitOptions.RemoveEmptyEntries));
        public static bool IsNotNullOrEmpty(this string s) => !string.IsNullOrEmpty(s);
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);
    }
}
