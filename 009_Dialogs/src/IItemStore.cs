using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Dialogs
{
    /// <summary>
    /// The program's store of receiver profiles. Apply puts a profile into it, in the place of
    /// the stored profile of the same title. It also keeps the lists of correction sources the
    /// drivers have met: Save replaces a list, Load gives a copy of it. The store is kept in a file
    /// in the user's data folder and written on every change.
    /// </summary>
    public partial class IItemStore
    {
        [Serializable]
        private class Contents
        {
            public List<LabelPanel> Profiles = new List<LabelPanel>();
            public List<LookupKey> Sources = new List<LookupKey>();
            public List<ExtendedLookupKey> Services = new List<ExtendedLookupKey>();
            public Dictionary<string, List<NameBundle>> Records = new Dictionary<string, List<NameBundle>>();
        }

        private static readonly string FilePath = Path.Combine(PathProvider.GetUserProfilePath(), "Store.dat");
        private static readonly Contents stored = Read();

        public static void Load(out List<LookupKey> entries) => entries = Copy(stored.Sources);

        public static void Load(out List<ExtendedLookupKey> entries) => entries = Copy(stored.Services);

        public static void Save(List<LookupKey> entries) => Replace(stored.Sources, entries);

        public static void Save(List<ExtendedLookupKey> entries) => Replace(stored.Services, entries);

        private static Contents Read()
        {
            if (!File.Exists(FilePath))
            {
                return new Contents();
            }
            using (FileStream file = File.OpenRead(FilePath))
            {
                return (Contents)new BinaryFormatter().Deserialize(file);
            }
        }

        /// <summary>
        /// Called with the store locked, after each change.
        /// </summary>
        private static void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (FileStream file = File.Create(FilePath))
            {
                new BinaryFormatter().Serialize(file, stored);
            }
        }

        private static List<T> Copy<T>(List<T> list)
        {
            lock (stored)
            {
                return new List<T>(list);
            }
        }

        private static void Replace<T>(List<T> list, List<T> entries)
        {
            lock (stored)
            {
                list.Clear();
                list.AddRange(entries);
                Write();
            }
        }

        public void Apply(CharacterRecord record)
        {
            lock (stored)
            {
                int index = stored.Profiles.FindIndex(profile => profile.Title == record.Title);
                if (index >= 0)
                {
                    stored.Profiles[index] = record;
                }
                else
                {
                    stored.Profiles.Add(record);
                }
                Write();
            }
        }
    }
}
