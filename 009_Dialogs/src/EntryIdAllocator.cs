using System.Collections.Generic;
using System.Linq;

namespace Dialogs
{
    /// <summary>
    /// Gives a new entry of a stored list a key that no entry of the list has yet.
    /// </summary>
    internal static class EntryIdAllocator
    {
        public static string NextId(List<LookupKey> entries) => Next(entries.Select(entry => entry.Key));

        public static string NextKey(List<ExtendedLookupKey> entries) => Next(entries.Select(entry => entry.Key));

        /// <summary>
        /// The per-user data folder of the program, where the files it imports are looked for.
        /// </summary>
        public static string GetFolder() => PathProvider.GetUserProfilePath();

        /// <summary>
        /// The keys are numbers written out: the next key is one above the highest of them, and
        /// keys that are not numbers are passed over.
        /// </summary>
        private static string Next(IEnumerable<string> keys)
        {
            int highest = 0;
            foreach (string key in keys)
            {
                bool valid;
                int number = NumberParser.ParseInt(key, out valid);
                if (valid && number > highest)
                {
                    highest = number;
                }
            }
            return (highest + 1).ToString();
        }
    }
}
