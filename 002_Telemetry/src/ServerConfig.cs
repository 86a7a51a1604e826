/*
 * A mutable settings record. Its constructor seeds the numeric, flag and enum fields from
 * DataReader, leaves the strings empty and attaches a fresh ProfileKey and SessionState.
 * CreateCopy clones the record. RawValue holds a delimited list of numbers: TryGetSegment parses
 * one element as a double, and SetSegment replaces one element and rebuilds the string.
 * IsExpandable answers from DataReader according to ItemKind.
 */
using System;
using System.Text;


namespace Telemetry
{
    public class ServerConfig
    {
        public FixQuality ItemKind;
        public ProfileKey Options;
        public SessionState State;
        public string Owner;
        public PriorityLevel Level;
        public short Timeout;
        public string RawValue;
        public string SourceText;
        public short MaxItems;
        public short MinItems;
        public short Port;
        public bool IsEnabled;
        public short Mode;
        public ErrorCode Flag;
        public ConnectionState Category;
        public bool IsVerbose;
        public int Attempts;
        public bool IsCached;
        public DataChannel Route;
        public bool IsReadOnly;
        public string Host;
        public string Token;
        public bool IsSecure;
        public short Limit;
        public bool IsDebug;
        public short Offset;
        public string Name;

        public ServerConfig()
        {
            // Enum and short fields take their DataReader values by cast, and each bool field is
            // true for any nonzero value read.
            ItemKind = (FixQuality)DataReader.ReadInt(348);
            // Options and State are fresh objects here; CreateCopy shares Options by reference with
            // the source and copies State's fields.
            Options = new ProfileKey();
            State = new SessionState();
            Owner = "";
            Level = (PriorityLevel)DataReader.ReadInt(352);
            Timeout = (short)DataReader.ReadInt(356);
            MaxItems = (short)DataReader.ReadInt(360);
            MinItems = (short)DataReader.ReadInt(364);
            Port = (short)DataReader.ReadInt(368);
            IsEnabled = DataReader.ReadInt(372) != 0;
            RawValue = "";
            SourceText = "";
            Mode = (short)DataReader.ReadInt(376);
            Flag = (ErrorCode)DataReader.ReadInt(380);
            Category = (ConnectionState)DataReader.ReadInt(384);
            IsVerbose = DataReader.ReadInt(388) != 0;
            Attempts = DataReader.ReadInt(392);
            IsCached = DataReader.ReadInt(396) != 0;
            Route = (DataChannel)DataReader.ReadInt(400);
            IsReadOnly = DataReader.ReadInt(404) != 0;
            Host = "";
            Token = "";
            IsSecure = DataReader.ReadInt(408) != 0;
            Limit = (short)DataReader.ReadInt(412);
            IsDebug = DataReader.ReadInt(416) != 0;
            Offset = (short)DataReader.ReadInt(420);
            Name = "";
        }

        public ServerConfig CreateCopy()
        {
            // The initializer runs after the constructor, so the copy first receives fresh
            // defaults and then has them overwritten. State is not in the list, so it keeps its
            // new instance until the CopyFrom below.
            ServerConfig copy = new ServerConfig
            {
                ItemKind = ItemKind,
                Options = Options,
                Owner = Owner,
                Level = Level,
                Timeout = Timeout,
                MaxItems = MaxItems,
                MinItems = MinItems,
                RawValue = RawValue,
                Port = Port,
                IsEnabled = IsEnabled,
                SourceText = SourceText,
                Mode = Mode,
                Flag = Flag,
                Category = Category,
                IsVerbose = IsVerbose,
                Attempts = Attempts,
                IsCached = IsCached,
                Route = Route,
                IsReadOnly = IsReadOnly,
                Host = Host,
                Token = Token,
                IsSecure = IsSecure,
                Limit = Limit,
                IsDebug = IsDebug,
                Offset = Offset,
                Name = Name
            };
            // Copying into the copy's own SessionState keeps the two states separate, so later
            // edits to one do not appear in the other.
            copy.State.CopyFrom(State);
            return copy;
        }

        public bool IsExpandable()
        {
            // The result is one of two DataReader values, chosen by whether ItemKind equals either
            // of two other DataReader values.
            if ((int)ItemKind == DataReader.ReadInt(272) || (int)ItemKind == DataReader.ReadInt(276))
            {
                return DataReader.ReadInt(280) != 0;
            }
            return DataReader.ReadInt(284) != 0;
        }

        public bool SetSegment(short index, double value)
        {
            // The separator array has the length read from DataReader with one slot filled; any
            // other slots keep the default '\0'.
            char[] separators = new char[DataReader.ReadInt(288)];
            separators[DataReader.ReadInt(292)] = (char)DataReader.ReadInt(296);
            string[] parts = RawValue.Split(separators);
            if (index > DataReader.ReadInt(300))
            {
                if (index < parts.Length)
                {
                    // value.ToString() follows the current culture, so the decimal separator
                    // written can change with the thread culture.
                    parts[index] = value.ToString();
                    string text = "";
                    for (int i = DataReader.ReadInt(304); i < parts.Length; i += DataReader.ReadInt(308))
                    {
                        // Position 0 seeds the text, and each later visited part is appended after
                        // StringTable.GetString(65). For parts a, b and c the result is a, that
                        // string, b, that string, c.
                        if (i == 0)
                        {
                            text = parts[i];
                        }
                        else
                        {
                            text = string.Concat(text, StringTable.GetString(65), parts[i]);
                        }
                    }
                    RawValue = text;
                }
            }
            // The return value is read from DataReader after the branch and does not depend on
            // whether a segment was replaced.
            return DataReader.ReadInt(312) != 0;
        }

        public bool TryGetSegment(short index, out double value)
        {
            // value gets a DataReader default first, so the out parameter is assigned on the
            // fallback path too.
            value = DataReader.ReadDouble(316);
            char[] separators = new char[DataReader.ReadInt(324)];
            separators[DataReader.ReadInt(328)] = (char)DataReader.ReadInt(332);
            string[] parts = RawValue.Split(separators);
            if (index > DataReader.ReadInt(336) && index < parts.Length)
            {
                value = Convert.ToDouble(parts[index]);
                return DataReader.ReadInt(340) != 0;
            }
            return DataReader.ReadInt(344) != 0;
        }
    }
}
