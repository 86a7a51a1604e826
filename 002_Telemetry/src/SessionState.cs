/*
 * Describes a session with text fields, an AlertLevel status and three short numbers. Reset
 * empties the strings and takes the other fields from DataReader. CopyFrom overwrites every field
 * from another instance, and IsSameAs compares all ten fields by value.
 */
using System;


namespace Telemetry
{
    public class SessionState
    {
        public string Title;
        public string Author;
        public string Description;
        public string Location;
        public string Label;
        public AlertLevel Status;
        public short Width;
        public short Height;
        public short Version;
        public string Notes;

        public SessionState()
        {
            Reset();
        }

        public void Reset()
        {
            Title = "";
            Author = "";
            Description = "";
            Location = "";
            Label = "";
            Status = (AlertLevel)DataReader.ReadInt(244);
            Width = (short)DataReader.ReadInt(248);
            Height = (short)DataReader.ReadInt(252);
            Version = (short)DataReader.ReadInt(256);
            Notes = "";
        }

        public void CopyFrom(SessionState other)
        {
            Title = other.Title;
            Author = other.Author;
            Description = other.Description;
            Location = other.Location;
            Label = other.Label;
            Status = other.Status;
            Width = other.Width;
            Height = other.Height;
            Version = other.Version;
            Notes = other.Notes;
        }

        public bool IsSameAs(SessionState other)
        {
            // A null argument gets a fixed DataReader result, so no member of a null reference is
            // read.
            if (other == null)
            {
                return DataReader.ReadInt(260) != 0;
            }
            // Strings compare with ==, which tests ordinal value equality, so equal text held in
            // distinct string instances still matches.
            if (Version == other.Version
                && Author == other.Author
                && Title == other.Title && Status == other.Status &&
                 Label == other.Label && Description == other.Description && Width == other.Width &&
                 Notes == other.Notes && Height == other.Height)
            {
                // Location is checked last and its result is returned directly; any earlier
                // mismatch falls through to the DataReader value below.
                return Location == other.Location;
            }
            return DataReader.ReadInt(264) != 0;
        }
    }
}
