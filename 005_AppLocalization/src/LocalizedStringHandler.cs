using DevExpress.XtraEditors.Controls;
namespace App.Localization
{
	/// <summary>
	/// Gets an editor text id and its resource text and returns the text to show.
	/// </summary>
	public delegate string LocalizedStringHandler(StringId id, string text);
}
