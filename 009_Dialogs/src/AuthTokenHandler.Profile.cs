using System;
using System.Collections.Generic;
using System.Threading;

namespace Dialogs
{
    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// Reads the receiver's header and status over the link; the base call fills every out
        /// value first, so transports outside the two handled here keep those defaults.
        /// </summary>
        public override bool TryReadHeader(out short headerValue, out short statusValue, out bool isActive, out short primaryKind, out short secondaryKind, out string items, out int extra)
        {
            // Must run before any early return: out parameters need a value on every path, and the
            // base supplies the fallbacks that the parsed replies later overwrite.
            base.TryReadHeader(out headerValue, out statusValue, out isActive, out primaryKind, out secondaryKind, out items, out extra);
            if ((int)Transport == ValueTable.Get(22336) || (int)Transport == ValueTable.Get(22340))
            {
                string reply = "";
                string parameter = "";
                string message = "";
                // A custom message is used only when it is longer than the table threshold;
                // otherwise the stock message from the string table is sent.
                if (customMessage.Length > ValueTable.Get(22344))
                {
                    message = customMessage;
                }
                else
                {
                    message = StringTable.Get(19039);
                }
                parameter = StringTable.Get(9926);
                // The setup commands are sent in a fixed order and their individual results are
                // not checked, so a failed step does not stop the sequence.
                bool startOk = ParseResponse(StringTable.Get(17188));
                // The pause after the first command gives the receiver time to act on it before
                // the next commands arrive.
                Thread.Sleep(ValueTable.Get(22348));
                bool step1Ok = ParseResponse(StringTable.Get(19064));
                bool step2Ok = ParseResponse(StringTable.Get(19105));
                bool step3Ok = ParseResponse(StringTable.Get(19142));
                bool step4Ok = ParseResponse(StringTable.Get(19179));
                bool step5Ok = ParseResponse(StringTable.Get(19216));
                bool step6Ok = ParseResponse(StringTable.Get(19249));
                // The message and parameter are joined between fixed command text, so the final
                // command changes with the custom message chosen above.
                ParseResponse(StringTable.Get(19282) + message + StringTable.Get(9724) + parameter);
                Thread.Sleep(ValueTable.Get(22352));
                ParseResponse(StringTable.Get(19313));
                Thread.Sleep(ValueTable.Get(22356));
                // The timeout is forwarded only for the header query and reset straight after it,
                // so the status query runs with the normal timeout.
                ForwardTimeout(ValueTable.Get(22360));
                if (TryQuery(StringTable.Get(19386), out reply))
                {
                    string text = reply;
                    char[] separator = new char[ValueTable.Get(22364)];
                    separator[ValueTable.Get(22368)] = (char)ValueTable.Get(22372);
                    // The reply is split once to check the field count and again to read the
                    // field, so a short reply leaves the base header value in place.
                    if (text.Split(separator).Length >= ValueTable.Get(22376))
                    {
                        string line = reply;
                        char[] delimiter = new char[ValueTable.Get(22380)];
                        delimiter[ValueTable.Get(22384)] = (char)ValueTable.Get(22388);
                        string[] fields = line.Split(delimiter);
                        // Convert.ToInt16 throws on a field that is not a number or is out of the
                        // short range; nothing in this method catches that.
                        headerValue = Convert.ToInt16(fields[ValueTable.Get(22392)]);
                    }
                }
                ForwardReset();
                if (TryQuery(StringTable.Get(19423), out reply))
                {
                    string statusText = reply;
                    char[] statusSeparator = new char[ValueTable.Get(22396)];
                    statusSeparator[ValueTable.Get(22400)] = (char)ValueTable.Get(22404);
                    string[] parts = statusText.Split(statusSeparator);
                    // Status and the active flag are taken only from a long enough reply; the
                    // count field below is read whether or not this check passed, so a short reply
                    // can throw an index error.
                    if (parts.Length > ValueTable.Get(22408))
                    {
                        statusValue = Convert.ToInt16(parts[ValueTable.Get(22412)]);
                        // The active flag is true only on an exact, case-sensitive match with the
                        // table string.
                        isActive = parts[ValueTable.Get(22416)] == StringTable.Get(9910);
                    }
                    short code;
                    int total = Convert.ToInt32(parts[ValueTable.Get(22420)]);
                    int index = ValueTable.Get(22424);
                    // Each pass reads a fixed-width group of fields, offset from a base index by
                    // the loop index times the group size; both kind codes come only from the
                    // first group.
                    for (; index < total; index += ValueTable.Get(22488))
                    {
                        // Each item is added with a leading separator, which is cut off after the
                        // loop so the list does not start with one.
                        items = items + StringTable.Get(19472) + parts[ValueTable.Get(22428) + index * ValueTable.Get(22432)];
                        if (index == 0)
                        {
                            code = Convert.ToInt16(parts[ValueTable.Get(22436) + index * ValueTable.Get(22440)]);
                            // An unknown primary code leaves primaryKind at its value from the
                            // base call.
                            switch (code)
                            {
                                case 0:
                                    primaryKind = (short)ValueTable.Get(22444);
                                    break;
                                case 1:
                                    primaryKind = (short)ValueTable.Get(22448);
                                    break;
                                case 2:
                                    primaryKind = (short)ValueTable.Get(22452);
                                    break;
                            }
                            code = Convert.ToInt16(parts[ValueTable.Get(22456) + index * ValueTable.Get(22460)]);
                            if (code != ValueTable.Get(22464))
                            {
                                if (code != ValueTable.Get(22468))
                                {
                                    if (code != ValueTable.Get(22472))
                                    {
                                        // An unknown secondary code skips to the next group and
                                        // keeps the base secondaryKind.
                                        continue;
                                    }
                                    secondaryKind = (short)ValueTable.Get(22484);
                                }
                                else
                                {
                                    secondaryKind = (short)ValueTable.Get(22480);
                                }
                            }
                            else
                            {
                                secondaryKind = (short)ValueTable.Get(22476);
                            }
                        }
                    }
                    if (items.StartsWith(StringTable.Get(19472)))
                    {
                        items = items.Substring(ValueTable.Get(22492));
                    }
                    return ValueTable.Get(22496) != 0;
                }
                return ValueTable.Get(22500) != 0;
            }
            return ValueTable.Get(22504) != 0;
        }

        /// <summary>
        /// Fills the device record from the receiver; returns false for a null record or when any
        /// step throws, and sets incomplete when the schedule record cannot be read.
        /// </summary>
        public override bool TryWriteFrame(CharacterRecord record, out bool incomplete)
        {
            bool result = ValueTable.Get(22508) != 0;
            incomplete = ValueTable.Get(22512) != 0;
            if (record != null)
            {
                result = ValueTable.Get(22516) != 0;
                try
                {
                    // The transport value is stored on the record as its rank.
                    record.Rank = (short)(int)Transport;
                    bool? flag = ReadFlag();
                    // The default mode is set before the flag is checked, so a null flag, like
                    // false, keeps that default.
                    record.Mode = (ProcessState)ValueTable.Get(22520);
                    if (flag.HasValue)
                    {
                        if (flag.Value)
                        {
                            record.Mode = (ProcessState)ValueTable.Get(22524);
                        }
                    }
                    record.Client.Context = GetSourceKind();
                    FixMode mode = record.Client.Context;
                    // The source kind is offset by a table value, so each case label is relative
                    // to that base, not the raw enum value.
                    switch ((int)mode - ValueTable.Get(22528))
                    {
                        case 0:
                            {
                                List<LookupKey> entries = new List<LookupKey>();
                                // The saved reference list is loaded first so that a reply
                                // matching an existing entry reuses that entry instead of adding a
                                // duplicate.
                                IItemStore.Load(out entries);
                                if (TryReadToken(out string token))
                                {
                                    string source;
                                    string category;
                                    if (TryReadPair(token, out source, out category))
                                    {
                                        record.Client.Lookup.Source = source;
                                        record.Client.Lookup.Category = category;
                                        bool found = (byte)ValueTable.Get(22532) != 0;
                                        using (List<LookupKey>.Enumerator enumerator = entries.GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                LookupKey current = enumerator.Current;
                                                // Source and category must both match for an entry
                                                // to be reused; case sensitivity comes from the
                                                // table-driven flag.
                                                if (string.Compare(current.Source, source, ValueTable.Get(22536) != 0) == 0)
                                                {
                                                    if (string.Compare(current.Category, category, ValueTable.Get(22540) != 0) == 0)
                                                    {
                                                        record.Client.Lookup = current;
                                                        found = ((byte)ValueTable.Get(22544) != 0) ? true : false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            // A new entry gets its id from the current list, is
                                            // added, and the whole list is saved before it is
                                            // assigned, so it is stored even if a later step
                                            // throws.
                                            string key = EntryIdAllocator.NextId(entries);
                                            LookupKey newEntry = new LookupKey
                                            {
                                                Key = key,
                                                Source = source,
                                                Category = category
                                            };
                                            entries.Add(newEntry);
                                            IItemStore.Save(entries);
                                            record.Client.Lookup = newEntry;
                                        }
                                    }
                                }
                                // The token is passed even when TryReadToken failed; the result's
                                // Kind is read after this call whether or not it succeeded.
                                if (TryUpsertEntry(token, out ExtendedLookupKey value))
                                {
                                    record.Client.accumulator = value;
                                }
                                if ((int)value.Kind == 0)
                                {
                                    if (TryReadSectionName(out string sectionName))
                                    {
                                        record.Client.title = sectionName;
                                    }
                                }
                                if ((int)value.Kind == 0)
                                {
                                    if (TryReadFrequency(out TrackingState tracking))
                                    {
                                        record.Client.layout = tracking;
                                    }
                                }
                                if (TryReadLevel(record.Client.Context, out CorrectionFormat correction))
                                {
                                    record.Client.Correction = correction;
                                }
                                if (TryParsePair(out bool pairEnabled, out string pairFirst, out string pairSecond))
                                {
                                    record.Client.isDirty = pairEnabled;
                                    record.Client.name = pairFirst;
                                    record.Client.description = pairSecond;
                                }
                                // The message type is chosen by transport relative to a table
                                // base; transports outside the four cases leave it unchanged.
                                switch ((int)Transport - ValueTable.Get(22548))
                                {
                                    case 1:
                                    case 2:
                                        record.Client.priority = (MessageType)ValueTable.Get(22552);
                                        break;
                                    case 0:
                                    case 3:
                                        record.Client.priority = (MessageType)ValueTable.Get(22556);
                                        break;
                                }
                                break;
                            }
                        case 3:
                            // The pause before the level query gives the receiver time after the
                            // context query.
                            Thread.Sleep(ValueTable.Get(22560));
                            if (TryReadLevel(record.Client.Context, out CorrectionFormat correctionFormat))
                            {
                                record.Client.Correction = correctionFormat;
                            }
                            break;
                        case 1:
                        case 2:
                            {
                                Thread.Sleep(ValueTable.Get(22564));
                                if (TryParseCount(out short count))
                                {
                                    record.Client.channel = count;
                                }
                                if ((int)Transport == ValueTable.Get(22568) || (int)Transport == ValueTable.Get(22572))
                                {
                                    // The lower bound is reset before parsing so a failed parse
                                    // does not leave an earlier value.
                                    Schedule.Client.height = (short)ValueTable.Get(22576);
                                    // count is passed even when TryParseCount failed, in which
                                    // case it holds its default.
                                    if (TryParseRecord(count, out short recordId, out bool enabled, out double recordValue, out double secondValue, out short lower, out short upper, out string label))
                                    {
                                        Schedule.Client.width = recordId;
                                        Schedule.Client.isEnabled = enabled;
                                        Schedule.Client.ReplaceSegment(count, recordValue);
                                        Schedule.Client.height = lower;
                                        Schedule.Client.depth = upper;
                                        Schedule.Client.Label = label;
                                    }
                                    else
                                    {
                                        // A failed record parse does not end the read; the caller
                                        // learns of it only through incomplete.
                                        incomplete = ValueTable.Get(22580) != 0;
                                    }
                                }
                                if (TryReadLevel(record.Client.Context, out CorrectionFormat levelFormat))
                                {
                                    record.Client.Correction = levelFormat;
                                }
                                if (TryParseName(out string name))
                                {
                                    // HasName is false when the receiver reports the table's
                                    // placeholder name; the name itself is stored either way.
                                    record.Client.isLocked = (name != StringTable.Get(19475));
                                    record.Client.footer = name;
                                }
                                // Flagged settings are read only for the two transports named by
                                // the table; every other transport stops here.
                                if ((int)Transport != ValueTable.Get(22584))
                                {
                                    if ((int)Transport != ValueTable.Get(22588))
                                    {
                                        break;
                                    }
                                }
                                if (TryParseFlagged(out bool flagEnabled, out short flagValue, out string flagText))
                                {
                                    Schedule.Client.isSelected = flagEnabled;
                                    Schedule.Client.sortOrder = flagValue;
                                    Schedule.Client.tag = flagText;
                                }
                                break;
                            }
                    }
                    // These readings apply to every source kind and run after the kind-specific
                    // steps; each is stored only if its parse succeeds.
                    if (TryReadDouble(out double reading))
                    {
                        record.MeasureRange.Value = reading;
                    }
                    if (TryParseLevel(out short level))
                    {
                        record.ProductFlags.Level = level;
                    }
                    if (TryParseFlags(out bool firstFlag, out bool secondFlag, out bool thirdFlag, out bool fourthFlag))
                    {
                        record.ProductFlags.LogRaw = firstFlag;
                        record.ProductFlags.LogPositions = secondFlag;
                        record.ProductFlags.LogEvents = thirdFlag;
                        record.ProductFlags.LogMeasurements = fourthFlag;
                    }
                    if (TryParseToggle(out bool toggle))
                    {
                        // Toggle and rate go to the stored Schedule record, not to the record
                        // argument.
                        Schedule.ProductFlags.LogAuto = toggle;
                    }
                    if (TryParseKind(out UpdateRate rate))
                    {
                        Schedule.ProductFlags.Rate = (short)rate;
                    }
                }
                catch
                {
                    // Any exception stops the read and returns false, and values already written
                    // to the record stay there.
                    result = ValueTable.Get(22592) != 0;
                }
            }
            return result;
        }

        public override bool CanHandle(CharacterRecord record, DialogHandler handler)
        {
            // The record is kept as Schedule even when null, so later schedule writes use whatever
            // was last passed here.
            Schedule = record;
            if (record != null)
            {
                return Install(handler);
            }
            return ValueTable.Get(22596) != 0;
        }
    }
}
