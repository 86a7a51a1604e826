/*
 * Holds a serializable lookup key of five strings and an active flag. Reset, called by the
 * constructor, empties the strings and reads IsActive from ValueTable. CopyFrom overwrites all six
 * fields. MatchesKey checks IsActive first and then the strings, and Value equality decides a full
 * match.
 */
namespace Dialogs
{
    [System.Serializable]
    public class LookupKey
    {
        public string Key;
        public string Category;
        public string Value;
        public string Locale;
        public string Source;
        public bool IsActive;

        public LookupKey()
        {
            Reset();
        }

        public void Reset()
        {
            Key = "";
            Category = "";
            Value = "";
            Locale = "";
            Source = "";
            IsActive = ValueTable.GetInt(34479) == 0 ? false : true;
        }

        public void CopyFrom(LookupKey other)
        {
            // other must not be null, or the first field read throws.
            Key = other.Key;
            Category = other.Category;
            Value = other.Value;
            Locale = other.Locale;
            Source = other.Source;
            IsActive = other.IsActive;
        }

        public bool MatchesKey(LookupKey other)
        {
            // The result for a null argument comes from ValueTable.
            if (other == null)
                return ValueTable.GetInt(34483) != 0;
            if (IsActive == other.IsActive)
            {
                if (Category == other.Category && Key == other.Key && Locale == other.Locale && Source == other.Source)
                    return Value == other.Value;
            }
            // Reached on any mismatch except Value; the result comes from ValueTable.
            return ValueTable.GetInt(34487) != 0;
        }
    }
}
