/*
 * Stores five name strings. Reset, called by the constructor, sets them all to empty. CopyFrom
 * fills an existing bundle in place, and DeepCopy returns a new bundle holding the same string
 * references.
 */
namespace Dialogs
{
    [System.Serializable]
    public class NameBundle
    {
        public string Key;
        public string First;
        public string Middle;
        public string Last;
        public string Suffix;

        public NameBundle()
        {
            Reset();
        }

        public void Reset()
        {
            Key = "";
            First = "";
            Middle = "";
            Last = "";
            Suffix = "";
        }

        public void CopyFrom(NameBundle other)
        {
            // other must not be null, or this line throws.
            Key = other.Key;
            First = other.First;
            Middle = other.Middle;
            Last = other.Last;
            Suffix = other.Suffix;
        }

        public NameBundle DeepCopy()
        {
            return new NameBundle()
            {
                Key = Key,
                First = First,
                Middle = Middle,
                Last = Last,
                Suffix = Suffix,
            };
        }
    }
}
