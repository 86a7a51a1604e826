/*
 * Builds a text report from a point, a note and the client's settings, and sends it as a series of
 * commands through ParseResponse. TrySendReport starts by resolving a unit id and message and by
 * choosing four format strings from the client's OutputFormat. It then writes X and Y as degrees
 * and minutes and appends Z. ForwardTimeout runs first and ForwardReset runs last. Depending on
 * ReportMode, it also sends a second coordinates command and a list built from the client's
 * payload. Every constant and text piece comes from ValueTable and StringTable lookups.
 */
namespace Dialogs
{
    using System;
    using System.Threading;

    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// Returns the result of the last ParseResponse call that ran, and handled is set from a
        /// table value before any command is sent, so it does not depend on whether a send
        /// succeeds.
        /// </summary>
        private bool TrySendReport(string name, double value, Point3 point, string note, out bool handled)
        {
            handled = ValueTable.GetInt(0x5e20) != 0;
            string unitId = ActivationState.Client.DeviceId.ToString();
            string message = "";
            string messageKey = StringTable.Get(0x42B9);
            // ResolveMessage fills message and may change unitId and messageKey; the unitId built
            // from the device id is kept only if ReportMode matches none of the branches further
            // down.
            ResolveMessage(out message, ref unitId, ref messageKey);
            string prefix;
            string code;
            string suffix;
            string terminator;
            // Each branch sets the prefix, code, suffix and terminator used in the main command;
            // an OutputFormat that matches no table value falls to the last branch, which shares
            // code, suffix and terminator with the sixth.
            if ((int) ActivationState.Client.OutputFormat == ValueTable.GetInt(0x5e24))
            {
                prefix = StringTable.Get(0x43B1);
                code = StringTable.Get(0x26AA);
                suffix = StringTable.Get(0x26AA);
                terminator = StringTable.Get(0x5266);
            }
            else if ((int) ActivationState.Client.OutputFormat == ValueTable.GetInt(0x5e28))
            {
                prefix = StringTable.Get(0x407F);
                code = StringTable.Get(0x26AA);
                suffix = StringTable.Get(0x26AA);
                terminator = StringTable.Get(0x526D);
            }
            else if ((int) ActivationState.Client.OutputFormat == ValueTable.GetInt(0x5e2c))
            {
                prefix = StringTable.Get(0x43B6);
                code = StringTable.Get(0x26B6);
                suffix = StringTable.Get(0x4076);
                terminator = StringTable.Get(0x5280);
            }
            else if ((int) ActivationState.Client.OutputFormat == ValueTable.GetInt(0x5e30))
            {
                prefix = StringTable.Get(0x26AA);
                code = StringTable.Get(0x26B6);
                suffix = StringTable.Get(0x26AA);
                terminator = StringTable.Get(0x52A1);
            }
            else if ((int) ActivationState.Client.OutputFormat == ValueTable.GetInt(0x5e34))
            {
                prefix = StringTable.Get(0x43CA);
                code = StringTable.Get(0x26B6);
                suffix = StringTable.Get(0x26AA);
                terminator = StringTable.Get(0x52C0);
            }
            else if ((int) ActivationState.Client.OutputFormat == ValueTable.GetInt(0x5e38))
            {
                prefix = StringTable.Get(0x43CF);
                code = StringTable.Get(0x417B);
                suffix = StringTable.Get(0x26AA);
                terminator = StringTable.Get(0x52D3);
            }
            else
            {
                prefix = StringTable.Get(0x43B6);
                code = StringTable.Get(0x417B);
                suffix = StringTable.Get(0x26AA);
                terminator = StringTable.Get(0x52D3);
            }
            // label defaults to a table string and becomes the client's footer when the client is
            // locked; remark starts as the same value.
            string label = StringTable.Get(0x26B6);
            if (ActivationState.Client.isLocked)
            {
                label = ActivationState.Client.footer;
            }
            string remark = label;
            // The note replaces remark only when AttachNote is set and the note is longer than a
            // table threshold, so note must not be null in that case; a longer note is cut with a
            // table start and length, and Substring throws if those run past its end.
            if (ActivationState.ProductFlags.AttachNote && (note.Length > ValueTable.GetInt(0x5e3c)))
            {
                remark = note;
                if (remark.Length > ValueTable.GetInt(0x5e40))
                {
                    remark = remark.Substring(ValueTable.GetInt(0x5e44), ValueTable.GetInt(0x5e48));
                }
                // One character is swapped for another throughout the remark before it goes into
                // the command.
                remark = remark.Replace(((char) ValueTable.GetInt(0x5e4c)), ((char) ValueTable.GetInt(0x5e50)));
            }
            string coordinates;
            string sign;
            double degrees;
            double minutes;
            double seconds;
            // X is split into degrees, minutes and seconds, and the seconds, divided by a table
            // value, are added to the minutes, so the output carries only degrees and minutes.
            AngleConverter.ToDegMinSec(point.X, ValueTable.GetInt(0x5e54), out degrees, out minutes, out seconds);
            minutes += seconds / ValueTable.GetDouble(0x5e58);
            // The sign string is chosen when X is below a table threshold, and degrees are then
            // written as their absolute value so the sign appears only once.
            if (point.X < ValueTable.GetDouble(0x5e60))
            {
                sign = StringTable.Get(0x15F4);
            }
            else
            {
                sign = "";
            }
            string xSign = sign;
            bool ok;
            double absDegrees = Math.Abs(degrees);
            // Degrees and minutes are each left-padded to a table width with a table fill
            // character; minutes use the invariant culture, so their decimal separator does not
            // follow the machine's locale.
            coordinates = xSign + absDegrees.ToString(StringTable.Get(0x52EC)).PadLeft(ValueTable.GetInt(0x5e68), ((char) ValueTable.GetInt(0x5e6c))) + minutes.ToString(StringTable.Get(0x52F1), (IFormatProvider) NumberParser.CultureHolder.Invariant).PadLeft(ValueTable.GetInt(0x5e70), ((char) ValueTable.GetInt(0x5e74)));
            // Y goes through the same steps as X, using its own table constants.
            AngleConverter.ToDegMinSec(point.Y, ValueTable.GetInt(0x5e78), out degrees, out minutes, out seconds);
            minutes += seconds / ValueTable.GetDouble(0x5e7c);
            if (point.Y < ValueTable.GetDouble(0x5e84))
            {
                sign = StringTable.Get(0x15F4);
            }
            else
            {
                sign = "";
            }
            absDegrees = Math.Abs(degrees);
            // The Y text is appended to the X text after a separator string, and then comes Z,
            // formatted in the invariant culture.
            string[] parts = new string[] { 
                coordinates, StringTable.Get(0x25FC), sign, absDegrees.ToString(StringTable.Get(0x52EC)).PadLeft(ValueTable.GetInt(0x5EA0), ((char) ValueTable.GetInt(0x5EA4))), minutes.ToString(StringTable.Get(0x52F1), (IFormatProvider) NumberParser.CultureHolder.Invariant).PadLeft(ValueTable.GetInt(0x5EAC), ((char) ValueTable.GetInt(0x5EB0))), StringTable.Get(0x25FC), point.Z.ToString(StringTable.Get(0x1BDB), (IFormatProvider) NumberParser.CultureHolder.Invariant)
            };
            coordinates = string.Concat(parts);
            // ForwardTimeout is paired with the ForwardReset call just before the return.
            ForwardTimeout(ValueTable.GetInt(0x5EB4));
            ok = ValueTable.GetInt(0x5EB8) != 0;
            bool valid = IsFormattedValid(value);
            // ok now holds the result of this opening command; if it fails, the main report is
            // skipped, but the later steps still run and can change ok.
            ok = ParseResponse(StringTable.Get(0x4D52));
            // ReportMode chooses the unit id used in every later command; two of the cases also
            // need a Subscription.Kind match, and the last one needs Kind to be zero.
            if ((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5EBC))
            {
                unitId = StringTable.Get(0x26B6);
            }
            else if ((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5EC0))
            {
                unitId = StringTable.Get(0x26C6);
            }
            else if (((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5EC4)) && ((int) ActivationState.Client.Subscription.Kind == ValueTable.GetInt(0x5EC8)))
            {
                unitId = StringTable.Get(0x417E);
            }
            else if (((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5ECC)) && ((int) ActivationState.Client.Subscription.Kind == 0))
            {
                unitId = StringTable.Get(0x52F6);
            }
            if (ok)
            {
                // The main command joins the unit id, prefix, label, remark, suffix, code,
                // coordinates and terminator with separator strings, and a table-length pause
                // follows it.
                string[] command = new string[] { 
                    StringTable.Get(0x52FD), unitId, StringTable.Get(0x25FC), prefix, StringTable.Get(0x25FC), label, StringTable.Get(0x25FC), remark, StringTable.Get(0x427C), suffix, StringTable.Get(0x25FC), code, StringTable.Get(0x25FC), 
                    coordinates, StringTable.Get(0x531C), terminator
                 };
                ok = ParseResponse(string.Concat(command));
                Thread.Sleep(ValueTable.GetInt(0x5F14));
            }
            // With AttachNote set and a long enough note, the status code is set and the full,
            // untrimmed note is passed to ApplyState.
            if (ActivationState.ProductFlags.AttachNote && (note.Length > ValueTable.GetInt(0x5F18)))
            {
                SetStatusCode(ActivationState.ProductFlags.StatusCode);
                bool submitted;
                ApplyState(ValueTable.GetInt(0x5F1C) != 0, note, out submitted);
            }
            // For two ReportMode values, the coordinates are sent again with a different leading
            // string, but only if the send before this one succeeded.
            if (ok && (((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5F20)) || ((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5F24))))
            {
                ok = ParseResponse(StringTable.Get(0x532B) + coordinates);
            }
            // The list section runs for one ReportMode value whatever ok is, and its final send
            // decides the return value.
            if ((int) ActivationState.Client.ReportMode == ValueTable.GetInt(0x5F28))
            {
                // Category is parsed as a number; when it is at or above a table threshold, a
                // range command goes first, carrying sortOrder and tag if the client is selected
                // and a fixed ending string if not.
                if (NumberParser.ParseDouble(Category) >= ValueTable.GetDouble(0x5F2C))
                {
                    if (ActivationState.Client.isSelected)
                    {
                        string[] rangeParts = new string[] { StringTable.Get(0x5348), unitId, StringTable.Get(0x41A3), ActivationState.Client.sortOrder.ToString(), StringTable.Get(0x25FC), ActivationState.Client.tag };
                        bool rangeSent = ParseResponse(string.Concat(rangeParts));
                    }
                    else
                    {
                        bool emptyRangeSent = ParseResponse(StringTable.Get(0x5348) + unitId + StringTable.Get(0x41AA));
                    }
                }
                string values = ActivationState.Client.payload;
                char[] separators = new char[] { ((char) ValueTable.GetInt(0x5F58)) };
                // Split keeps empty entries, so two separators in a row give an empty item that
                // still counts toward items.Length.
                string[] items = values.Split(separators);
                short listId = ActivationState.Client.width;
                short lower = ActivationState.Client.height;
                short upper = ActivationState.Client.depth;
                string[] listParts = new string[] { 
                    StringTable.Get(0x4FBC), unitId, StringTable.Get(0x25FC), listId.ToString(), StringTable.Get(0x25FC)
                 };
                string list = string.Concat(listParts);
                if (ActivationState.Client.isEnabled)
                {
                    list = list + StringTable.Get(0x4FE5);
                }
                else
                {
                    list = list + StringTable.Get(0x4FEA);
                }
                // items.Length is written before the item groups that follow.
                list += items.Length.ToString();
                string text;
                double number;
                // Each visited item is parsed, reformatted in the invariant culture, and appended
                // with its index, the formatted value twice, and then the client's height and
                // depth.
                int index = ValueTable.GetInt(0x5F74);
                while (index < items.Length)
                {
                    number = NumberParser.ParseDouble(items[index]);
                    text = number.ToString(StringTable.Get(0x2748), (IFormatProvider) NumberParser.CultureHolder.Invariant);
                    string[] itemParts = new string[] { list, StringTable.Get(0x25FC), index.ToString(), StringTable.Get(0x25FC), text, StringTable.Get(0x25FC), text, StringTable.Get(0x25FC), lower.ToString(), StringTable.Get(0x25FC), upper.ToString() };
                    list = string.Concat(itemParts);
                    index += ValueTable.GetInt(0x5FA8);
                }
                // The whole list goes out as one command, followed by a table pause and a closing
                // command carrying the message from ResolveMessage and the client's Interval.
                ok = ParseResponse(list);
                Thread.Sleep(ValueTable.GetInt(0x5FAC));
                string[] closing = new string[] { StringTable.Get(0x4FA5), unitId, StringTable.Get(0x25FC), message, StringTable.Get(0x41A3), ActivationState.Client.Interval.ToString() };
                ok = ParseResponse(string.Concat(closing));
            }
            // ForwardReset runs on every path that reaches the return, whatever ok holds.
            ForwardReset();
            return ok;
        }
    }
}
