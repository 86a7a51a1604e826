using System.Reflection;
namespace App.Localization
{
	/// <summary>
	/// Holds the phrase table of the current language and hands out its groups.
	/// </summary>
	public static class ResourceReader
	{
		private static ResourceTable table;

		/// <summary>
		/// Opens the embedded phrase resource of one language; the table opened before is
		/// closed.
		/// </summary>
		public static void Open(Assembly assembly, string resourceName)
		{
			if (table != null)
			{
				table.Close();
			}
			table = new ResourceTable(assembly, resourceName);
		}

		public static string[] LoadTexts(int group)
		{
			return table.GetStrings(group);
		}

		public static string GetText(ResourceKey key)
		{
			return LoadTexts((int)key)[0];
		}
	}
}
