/*
 * Reads settings from a session channel: each method sends a command string from StringTable
 * through TryGetResponse, splits the reply on one separator character and turns chosen fields into
 * an out value. TryUpsertEntry tries up to three query paths in order, builds group, label, locale
 * and value fields from the replies, and looks for a matching entry among those loaded from
 * IItemStore. On some paths it appends a new entry with a key from EntryIdAllocator and saves the
 * whole list. TryReadSectionName, TryReadFrequency and TryReadLevel each read a single reply. Most
 * return flags, field indexes, thresholds and enum values come from ValueTable, so their meaning
 * is set by that table rather than here.
 */
using System;
using System.Collections.Generic;

namespace Dialogs
{
    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// Builds a separator array whose length, filled slot and character code all come from
        /// ValueTable. Unset slots keep the default '\0', so Split also treats that character as a
        /// separator.
        /// </summary>
        private static string[] SplitResponse(string text, int sizeKey, int slotKey, int charKey)
        {
            char[] separators = new char[ValueTable.Get(sizeKey)];
            separators[ValueTable.Get(slotKey)] = (char)ValueTable.Get(charKey);
            return text.Split(separators);
        }

        /// <summary>
        /// Returns ok and fills entry in one of three ways. If the query built from the suffix
        /// answers with enough fields, it matches on kind, group, label, locale and value.
        /// Otherwise it tries a second query, which picks either a group-and-label match or a
        /// group-only match. If neither query answers, only ok changes.
        /// </summary>
        private bool TryUpsertEntry(string suffix, out ExtendedLookupKey entry)
        {
            // ok is the return value, and only the no-reply branch and the catch overwrite it.
            // found stays at this value unless a loop finds a match.
            bool ok = ValueTable.Get(26004) != 0;
            bool found = ValueTable.Get(26008) != 0;
            entry = new ExtendedLookupKey();
            string reply;
            string locale = "";
            string value = "";
            string group = "";
            string label = "";
            List<ExtendedLookupKey> entries = new List<ExtendedLookupKey>();
            // Load replaces the empty list through its out parameter. The call sits outside the
            // try, so an exception from Load reaches the caller instead of setting ok.
            IItemStore.Load(out entries);
            try
            {
                // This first path needs a reply to the suffixed command with more parts than the
                // ValueTable threshold. Anything else falls through to the second query.
                if (TryGetResponse(StringTable.Get(22766) + suffix, out reply)
                    && SplitResponse(reply, 26012, 26016, 26020).Length > ValueTable.Get(26024))
                {
                    entry.Kind = (CorrectionService)ValueTable.Get(26028);
                    if (TryGetResponse(StringTable.Get(22817), out reply))
                    {
                        string[] parts = SplitResponse(reply, 26032, 26036, 26040);
                        if (parts.Length >= ValueTable.Get(26044))
                        {
                            locale = parts[ValueTable.Get(26048)];
                            value = parts[ValueTable.Get(26052)];
                            // value is shortened to the text before the first ValueTable separator
                            // character. The cut only happens when that character's index is above
                            // the threshold, and the kept length is that index minus an offset.
                            int cut = value.IndexOf((char)ValueTable.Get(26056));
                            if (cut > ValueTable.Get(26060))
                            {
                                value = value.Substring(ValueTable.Get(26064), cut - ValueTable.Get(26068));
                            }
                        }
                    }
                    if (TryGetResponse(StringTable.Get(22866), out reply))
                    {
                        string[] parts = SplitResponse(reply, 26072, 26076, 26080);
                        if (parts.Length >= ValueTable.Get(26084))
                        {
                            group = parts[ValueTable.Get(26088)];
                            label = parts[ValueTable.Get(26092)];
                        }
                    }
                    foreach (ExtendedLookupKey candidate in entries)
                    {
                        // The literal 0 for Kind, plus ordinal equality on all four strings,
                        // decides a match. Fields whose replies were missing stay empty and so
                        // match stored entries with empty fields.
                        if ((int)candidate.Kind == 0
                            && candidate.Group == group
                            && candidate.Label == label
                            && candidate.Locale == locale
                            && candidate.Value == value)
                        {
                            entry = candidate;
                            // break keeps the first match, so when stored entries duplicate each
                            // other, the earliest in the list wins.
                            found = ValueTable.Get(26096) != 0;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // A new entry is only added when no candidate matched. Save then writes
                        // the whole list, including entries that were not changed.
                        entry.Key = EntryIdAllocator.NextKey(entries);
                        entry.Group = group;
                        entry.Label = label;
                        entry.Locale = locale;
                        entry.Value = value;
                        entry.Kind = (CorrectionService)ValueTable.Get(26100);
                        entries.Add(entry);
                        IItemStore.Save(entries);
                    }
                }
                else if (TryGetResponse(StringTable.Get(22561), out reply))
                {
                    // primary keeps this ValueTable default unless both the length check and the
                    // follow-up query succeed.
                    bool primary = ValueTable.Get(26104) != 0;
                    if (SplitResponse(reply, 26108, 26112, 26116).Length >= ValueTable.Get(26120))
                    {
                        if (TryGetResponse(StringTable.Get(22907), out reply))
                        {
                            string[] parts = SplitResponse(reply, 26124, 26128, 26132);
                            if (parts.Length >= ValueTable.Get(26136))
                            {
                                // primary becomes true only when the chosen field equals the
                                // StringTable text exactly.
                                primary = parts[ValueTable.Get(26140)] == StringTable.Get(9910);
                            }
                        }
                    }
                    if (primary)
                    {
                        entry.Kind = (CorrectionService)ValueTable.Get(26144);
                        if (TryGetResponse(StringTable.Get(22866), out reply))
                        {
                            string[] parts = SplitResponse(reply, 26148, 26152, 26156);
                            if (parts.Length >= ValueTable.Get(26160))
                            {
                                group = parts[ValueTable.Get(26164)];
                                label = parts[ValueTable.Get(26168)];
                            }
                        }
                        foreach (ExtendedLookupKey candidate in entries)
                        {
                            // This branch ignores locale and value and compares only kind, group
                            // and label.
                            if ((int)candidate.Kind == ValueTable.Get(26172)
                                && candidate.Group == group
                                && candidate.Label == label)
                            {
                                entry = candidate;
                                found = ValueTable.Get(26176) != 0;
                                break;
                            }
                        }
                        if (!found)
                        {
                            entry.Key = EntryIdAllocator.NextKey(entries);
                            entry.Group = group;
                            entry.Label = label;
                            entry.Kind = (CorrectionService)ValueTable.Get(26180);
                            entries.Add(entry);
                            IItemStore.Save(entries);
                        }
                    }
                    else
                    {
                        // In the non-primary branch, group is the only field read. When nothing
                        // matches, nothing is added or saved, and entry keeps only the Kind set
                        // here.
                        entry.Kind = (CorrectionService)ValueTable.Get(26184);
                        if (TryGetResponse(StringTable.Get(17221), out reply))
                        {
                            string[] parts = SplitResponse(reply, 26188, 26192, 26196);
                            if (parts.Length >= ValueTable.Get(26200))
                            {
                                group = parts[ValueTable.Get(26204)];
                            }
                        }
                        foreach (ExtendedLookupKey candidate in entries)
                        {
                            if ((int)candidate.Kind == ValueTable.Get(26208)
                                && candidate.Group == group)
                            {
                                entry = candidate;
                                found = ValueTable.Get(26212) != 0;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when neither the suffixed query nor the second query got a reply.
                    ok = ValueTable.Get(26216) != 0;
                }
            }
            catch
            {
                // Any exception from parsing, matching or Save ends up here. entry may then hold
                // fields that were only partly filled.
                ok = ValueTable.Get(26220) != 0;
            }
            return ok;
        }

        /// <summary>
        /// The reply is split twice with separate key sets. Indexing the second split relies on
        /// both key sets producing the same separator.
        /// </summary>
        private bool TryReadSectionName(out string sectionName)
        {
            sectionName = "";
            string reply;
            if (TryGetResponse(StringTable.Get(22817), out reply))
            {
                if (SplitResponse(reply, 26224, 26228, 26232).Length >= ValueTable.Get(26236))
                {
                    string[] parts = SplitResponse(reply, 26240, 26244, 26248);
                    sectionName = parts[ValueTable.Get(26252)];
                    return ValueTable.Get(26256) != 0;
                }
            }
            return ValueTable.Get(26260) != 0;
        }

        private bool TryReadFrequency(out TrackingState state)
        {
            // The default state is set before the try, so every failed or unmatched path still
            // returns a defined value.
            state = (TrackingState)ValueTable.Get(26264);
            try
            {
                string reply;
                if (TryGetResponse(StringTable.Get(22561), out reply)
                    && SplitResponse(reply, 26268, 26272, 26276).Length >= ValueTable.Get(26280))
                {
                    string[] parts = SplitResponse(reply, 26284, 26288, 26292);
                    bool valid;
                    // Both the first and third fields must pass: the first field parses to 0 or
                    // the second matches a constant, and the third matches its constant. valid is
                    // overwritten by each parse and never checked.
                    if ((NumberParser.ParseInt(parts[ValueTable.Get(26296)], out valid) == 0
                            || NumberParser.ParseInt(parts[ValueTable.Get(26300)], out valid) == ValueTable.Get(26304))
                        && NumberParser.ParseInt(parts[ValueTable.Get(26308)], out valid) == ValueTable.Get(26312))
                    {
                        int rate = NumberParser.ParseInt(parts[ValueTable.Get(26316)], out valid);
                        // The rate is shifted by a ValueTable offset. Offsets 0, 1, 3, 4 and 5
                        // pick a state, while 2 or any other value keeps the default. For example,
                        // a rate equal to offset + 3 selects the state from entry 26332.
                        switch (rate - ValueTable.Get(26320))
                        {
                            case 0:
                                state = (TrackingState)ValueTable.Get(26324);
                                break;
                            case 1:
                                state = (TrackingState)ValueTable.Get(26328);
                                break;
                            case 3:
                                state = (TrackingState)ValueTable.Get(26332);
                                break;
                            case 4:
                                state = (TrackingState)ValueTable.Get(26336);
                                break;
                            case 5:
                                state = (TrackingState)ValueTable.Get(26340);
                                break;
                        }
                        // Once the field checks pass, this returns the same flag whether or not
                        // the switch matched a case.
                        return ValueTable.Get(26344) != 0;
                    }
                }
            }
            catch
            {
            }
            // Failed queries, failed field checks and swallowed exceptions all return here, with
            // state still at its default.
            return ValueTable.Get(26348) != 0;
        }

        /// <summary>
        /// mode chooses which command is sent. A mode that matches none of the branches leaves
        /// available at its initial value and reply empty.
        /// </summary>
        private bool TryReadLevel(FixMode mode, out CorrectionFormat format)
        {
            format = (CorrectionFormat)ValueTable.Get(26352);
            bool available = ValueTable.Get(26356) != 0;
            string reply = "";
            if ((int)mode == ValueTable.Get(26360))
            {
                if (TryGetResponse(StringTable.Get(22639), out reply))
                {
                    // The short-reply test, turned into 1 or 0, is compared with a ValueTable
                    // value. Depending on that value, available means either a short reply or a
                    // long one.
                    available = (SplitResponse(reply, 26364, 26368, 26372).Length < ValueTable.Get(26376) ? 1 : 0) == ValueTable.Get(26380);
                }
                else
                {
                    available = ValueTable.Get(26384) != 0;
                }
            }
            else if ((int)mode == ValueTable.Get(26388))
            {
                if (TryGetResponse(StringTable.Get(22561), out reply))
                {
                    available = (SplitResponse(reply, 26392, 26396, 26400).Length < ValueTable.Get(26404) ? 1 : 0) == ValueTable.Get(26408);
                }
                else
                {
                    available = ValueTable.Get(26412) != 0;
                }
            }
            else if ((int)mode == ValueTable.Get(26416) || (int)mode == ValueTable.Get(26420))
            {
                if (TryGetResponse(StringTable.Get(22952), out reply))
                {
                    available = (SplitResponse(reply, 26424, 26428, 26432).Length < ValueTable.Get(26436) ? 1 : 0) == ValueTable.Get(26440);
                }
                else
                {
                    available = ValueTable.Get(26444) != 0;
                }
            }

            if (available)
            {
                // Convert.ToInt16 throws on non-numeric or out-of-range text, and no try surrounds
                // it, so such an exception reaches the caller.
                int code = Convert.ToInt16(SplitResponse(reply, 26448, 26452, 26456)[ValueTable.Get(26460)]);
                // Offsets 0, 3 and 4 pick a format, and offsets 1 and 2 keep the default. Every
                // other code goes to the range check below.
                switch (code - ValueTable.Get(26464))
                {
                    case 0:
                        format = (CorrectionFormat)ValueTable.Get(26476);
                        break;
                    case 1:
                    case 2:
                        break;
                    case 3:
                        format = (CorrectionFormat)ValueTable.Get(26480);
                        break;
                    case 4:
                        format = (CorrectionFormat)ValueTable.Get(26484);
                        break;
                    default:
                        // The unsigned cast turns a lower-and-upper bound test into a single
                        // comparison. With a width of 5, a code equal to the lower bound + 2 gives
                        // 2 and passes, while the lower bound − 1 wraps to 4294967295 and fails.
                        if ((uint)(code - ValueTable.Get(26468)) <= (uint)ValueTable.Get(26472))
                        {
                            format = (CorrectionFormat)ValueTable.Get(26488);
                        }
                        break;
                }
                // Returns this flag whenever available was set, even if the code matched no
                // format.
                return ValueTable.Get(26492) != 0;
            }

            return ValueTable.Get(26496) != 0;
        }
    }
}
