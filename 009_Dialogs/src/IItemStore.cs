using System.Collections.Generic;

namespace Dialogs
{
    /// <summary>
    /// The program's store of receiver profiles. Apply puts a profile into it, in the place of
    /// the stored profile of the same title.
    /// </summary>
    public class IItemStore
    {
        private static readonly List<LabelPanel> profiles = new List<LabelPanel>();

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
