using System.Collections.Generic;

namespace Dialogs
{
    public partial class IItemStore
    {
        /// <summary>
        /// The saved receiver profiles; the list handed out is a list of its own.
        /// </summary>
        public void Load(out List<LabelPanel> items) => items = Copy(stored.Profiles);

        /// <summary>
        /// The given list becomes the saved profiles.
        /// </summary>
        public void Save(List<LabelPanel> items) => Replace(stored.Profiles, items);

        // The page list and the layout list (correction sources and services) under the names the
        // profile wizard uses.
        public static void LoadPages(out List<LookupKey> pages) => Load(out pages);
        public static void LoadItems(out List<LookupKey> pages) => Load(out pages);
        public static void SavePages(List<LookupKey> pages) => Save(pages);
        public static void LoadLayouts(out List<ExtendedLookupKey> layouts) => Load(out layouts);
        public static void SaveLayouts(List<ExtendedLookupKey> layouts) => Save(layouts);

        /// <summary>
        /// The entries read from a layout, kept by the layout's name; a layout never saved has
        /// none.
        /// </summary>
        public static void Parse(string layout, out List<NameBundle> entries)
        {
            lock (stored)
            {
                List<NameBundle> saved;
                entries = stored.Records.TryGetValue(layout, out saved) ? new List<NameBundle>(saved) : new List<NameBundle>();
            }
        }

        public static void SaveRecords(string layout, List<NameBundle> entries)
        {
            lock (stored)
            {
                stored.Records[layout] = new List<NameBundle>(entries);
                Write();
            }
        }
    }
}
