using System;
using System.Globalization;
using System.Linq;
using App.Localization;

namespace Dialogs
{
    /// <summary>
    /// Hands out the phrases of one group of the current language; the dialogs call the same
    /// lookup under several names.
    /// </summary>
    public static class LineSplitter
    {
        public static string[] GetLines(int group) => ResourceReader.LoadTexts(group);
        public static string[] Split(int group) => ResourceReader.LoadTexts(group);
        public static string[] LoadLines(int group) => ResourceReader.LoadTexts(group);
        public static string[] Load(int group) => ResourceReader.LoadTexts(group);
        public static string[] GetStrings(int group) => ResourceReader.LoadTexts(group);
        public static string[] getMessageArray(int group) => ResourceReader.LoadTexts(group);
        public static string[] ReadTranslate(LanguageKeys key) => ResourceReader.LoadTexts((int)key);

        /// <summary>
        /// The languages the program has phrases for: their codes, their names in their own
        /// language, in the same order, and the index of the given code (-1 when it is not among
        /// them).
        /// </summary>
        public static void GetLanguages(ref string[] names, ref string[] codes, string language, out int index)
        {
            string prefix = ResourceLoader.BaseName + ".";
            codes = ResourceLoader.Assembly.GetManifestResourceNames().Where(name => name.StartsWith(prefix, StringComparison.Ordinal)).Select(name => name.Substring(prefix.Length)).ToArray();
            names = codes.Select(code => new CultureInfo(code).NativeName).ToArray();
            index = Array.IndexOf(codes, language);
        }
    }
}
