using System.Collections.Generic;

namespace Dialogs
{
    /// <summary>
    /// The program's store of receiver profiles. Apply puts a profile into it, in the place of
    /// the stored profile of the same title. It also keeps the lists of correction sources the
    /// drivers have met: Save replaces a list, Load gives a copy of it.
    /// </summary>
    public partial class IItemStore
    {
        private static readonly List<LabelPanel> profiles = new List<LabelPanel>();
        private static readonly List<LookupKey> sources = new List<LookupKey>();
        private static readonly List<ExtendedLookupKey> services = new List<ExtendedLookupKey>();

        public static void Load(out List<LookupKey> entries) => entries = Copy(sources);

        public static void Load(out List<ExtendedLookupKey> entries) => entries = Copy(services);

        public static void Save(List<LookupKey> entries) => Replace(sources, entries);

        public static void Save(List<ExtendedLookupKey> entries) => Replace(services, entries);

        private static List<T> Copy<T>(List<T> stored)
        {
            lock (stored)
            {
                return new List<T>(stored);
            }
        }

        private static void Replace<T>(List<T> stored, List<T> entries)
        {
            lock (stored)
            {
                stored.Clear();
                stored.AddRange(entries);
            }
        }

        public void Apply(CharacterRecord record)
        {
            lock (profiles)
            {
                int index = profiles.FindIndex(profile => profile.Title == record.Title);
                if (index >= 0)
                {
                    profiles[index] = record;
                }
                else
                {
                    profiles.Add(record);
                }
            }
        }
    }
}
