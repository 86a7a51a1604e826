/*
 * Holds a serializable lookup key made of text fields plus a service kind and three short numbers.
 * Reset empties the strings and reads the kind and numbers from ValueTable, and the constructor
 * calls it, so every new key starts in that state. CopyFrom overwrites all ten fields from another
 * key. MatchesKey compares all ten fields and returns a ValueTable-read result when other is null
 * or any field differs.
 */
namespace Dialogs
{
    [System.Serializable]
    public class ExtendedLookupKey
    {
        public string Key;
        public string Group;
        public string Label;
        public string Value;
        public string Locale;
        public CorrectionService Kind;
        public short Priority;
        public short Sequence;
        public short Tier;
        public string Note;

        /// <summary>
        /// The kind of the service, under the name the receiver drivers use.
        /// </summary>
        public CorrectionService Status => Kind;

        public ExtendedLookupKey()
        {
            Reset();
        }

        public void Reset()
        {
            Key = "";
            Group = "";
            Label = "";
            Value = "";
            Locale = "";
            Kind = (CorrectionService)ValueTable.GetInt(34491);
            Priority = (short)ValueTable.GetInt(34495);
            Sequence = (short)ValueTable.GetInt(34499);
            Tier = (short)ValueTable.GetInt(34503);
            Note = "";
        }

        /// <summary>
        /// other must not be null, because reading its first field would throw a
        /// NullReferenceException.
        /// </summary>
        public void CopyFrom(ExtendedLookupKey other)
        {
            Key = other.Key;
            Group = other.Group;
            Label = other.Label;
            Value = other.Value;
            Locale = other.Locale;
            Kind = other.Kind;
            Priority = other.Priority;
            Sequence = other.Sequence;
            Tier = other.Tier;
            Note = other.Note;
        }

        /// <summary>
        /// Checks run from Tier inward to Value. Strings compare with ==, which is ordinal and
        /// case-sensitive, and two nulls count as equal.
        /// </summary>
        public bool MatchesKey(ExtendedLookupKey other)
        {
            // A null argument does not throw; its result is read from ValueTable.
            if (other == null)
                return ValueTable.GetInt(34507) != 0;
            if (Tier == other.Tier)
            {
                if (Group == other.Group)
                {
                    if (Key == other.Key && Kind == other.Kind)
                    {
                        if (Locale == other.Locale)
                        {
                            if (Label == other.Label && Priority == other.Priority && Note == other.Note && Sequence == other.Sequence)
                                return Value == other.Value;
                        }
                    }
                }
            }
            // Any field mismatch ends here, with a result read from ValueTable.
            return ValueTable.GetInt(34511) != 0;
        }
    }
}
