using System.Reflection;
using App.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard.Localization;

namespace Dialogs
{
    /// <summary>
    /// Chooses the language of the program's texts: the phrase resource of a language is named
    /// after the base name and the language code.
    /// </summary>
    public static class ResourceLoader
    {
        internal static Assembly Assembly { get; private set; }
        internal static string BaseName { get; private set; }

        /// <summary>
        /// Opens the phrase table of the language and puts the editor and wizard localizers in
        /// place, so the controls read their texts from it.
        /// </summary>
        public static void SetLang(Assembly assembly, string baseName, string language)
        {
            Assembly = assembly;
            BaseName = baseName;
            ResourceReader.Open(assembly, baseName + "." + language);
            Localizer.Active = new EditorLocalizer();
            WizardLocalizer.Active = new WizardTextLocalizer();
        }

        /// <summary>
        /// One phrase of a group, with the argument put in its place holder.
        /// </summary>
        public static string GetString(int group, int index, string argument)
        {
            return string.Format(ResourceReader.LoadTexts(group)[index], argument);
        }
    }
}
