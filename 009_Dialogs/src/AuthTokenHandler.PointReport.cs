/*
 * Builds and sends a position report over the session channel, returning whether the exchange
 * succeeded. It picks model, option and suffix strings by the client's report format and derives a
 * name and an optional note from the remark. It formats the point's X and Y as signed degrees plus
 * fractional minutes, followed by Z. The main command and the follow-up requests go out through
 * ParseResponse only while the result so far is true. ForwardTimeout is called before the first
 * request and ForwardReset after the last.
 */
namespace Dialogs
{
    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// The returned flag is the last value assigned to ok: from the opening request, the main
        /// command, or, in two Context values, the final position request.
        /// </summary>
        private bool SendReport(string label, double value, Point3 point, string remark, out bool pending)
        {
            // pending is set first from a table value, so it holds that value whatever the later
            // send steps return.
            pending = ValueTable.GetInt(23800) != 0;
            // The device id text is sent as the unit unless one of the Context branches further
            // down replaces it.
            string unit = ActivationState.Client.DeviceId.ToString();
            string model, optionA, optionB, suffix;
            // The first ReportFormat match wins; an unmatched format takes the model of the third
            // branch with the optionA and suffix of the sixth.
            if ((int)ActivationState.Client.ReportFormat == ValueTable.GetInt(23804))
            {
                model = StringTable.Get(17329);
                optionA = StringTable.Get(9898);
                optionB = StringTable.Get(9898);
                suffix = StringTable.Get(21094);
            }
            else if ((int)ActivationState.Client.ReportFormat == ValueTable.GetInt(23808))
            {
                model = StringTable.Get(16511);
                optionA = StringTable.Get(9898);
                optionB = StringTable.Get(9898);
                suffix = StringTable.Get(21101);
            }
            else if ((int)ActivationState.Client.ReportFormat == ValueTable.GetInt(23812))
            {
                model = StringTable.Get(17334);
                optionA = StringTable.Get(9910);
                optionB = StringTable.Get(16502);
                suffix = StringTable.Get(21120);
            }
            else if ((int)ActivationState.Client.ReportFormat == ValueTable.GetInt(23816))
            {
                model = StringTable.Get(9898);
                optionA = StringTable.Get(9910);
                optionB = StringTable.Get(9898);
                suffix = StringTable.Get(21153);
            }
            else if ((int)ActivationState.Client.ReportFormat == ValueTable.GetInt(23820))
            {
                model = StringTable.Get(17354);
                optionA = StringTable.Get(9910);
                optionB = StringTable.Get(9898);
                suffix = StringTable.Get(21184);
            }
            else if ((int)ActivationState.Client.ReportFormat == ValueTable.GetInt(23824))
            {
                model = StringTable.Get(17359);
                optionA = StringTable.Get(16763);
                optionB = StringTable.Get(9898);
                suffix = StringTable.Get(21203);
            }
            else
            {
                model = StringTable.Get(17334);
                optionA = StringTable.Get(16763);
                optionB = StringTable.Get(9898);
                suffix = StringTable.Get(21203);
            }

            // Locked clients send their footer as the name; all others send a fixed table string.
            string name = StringTable.Get(9910);
            if (ActivationState.Client.isLocked)
            {
                name = ActivationState.Client.footer;
            }

            // note starts equal to name, so without AttachNote or a long enough remark the command
            // carries the name in both the name and note fields.
            string note = name;
            if (ActivationState.ProductFlags.AttachNote)
            {
                // The remark replaces the note only when longer than a table length; a remark
                // above a second limit is cut to a table-given start and length before the
                // character swap.
                if (remark.Length > ValueTable.GetInt(23828))
                {
                    note = remark;
                    if (note.Length > ValueTable.GetInt(23832))
                    {
                        note = note.Substring(ValueTable.GetInt(23836), ValueTable.GetInt(23840));
                    }

                    note = note.Replace((char)ValueTable.GetInt(23844), (char)ValueTable.GetInt(23848));
                }
            }

            string position, sign;
            double degrees, minutes, seconds;
            // The seconds are divided by a table value and folded into minutes, so the text
            // carries whole degrees plus fractional minutes only.
            AngleConverter.ToDegMinSec(point.X, ValueTable.GetInt(23852), out degrees, out minutes, out seconds);
            minutes += seconds / ValueTable.GetDouble(23856);
            // The sign comes from the raw coordinate while the degrees are printed as an absolute
            // value, so the sign string appears once, in front of the padded number.
            if (point.X < ValueTable.GetDouble(23864))
            {
                sign = StringTable.Get(5620);
            }
            else
            {
                sign = "";
            }

            string signText = sign;
            bool ok;
            double absDegrees = System.Math.Abs(degrees);
            // Minutes use the invariant culture, so their decimal separator does not depend on the
            // machine's culture settings.
            position = signText + absDegrees.ToString(StringTable.Get(21228)).PadLeft(ValueTable.GetInt(23872), (char)ValueTable.GetInt(23876)) + minutes.ToString(StringTable.Get(21233), NumberParser.CultureHolder.Invariant).PadLeft(ValueTable.GetInt(23880), (char)ValueTable.GetInt(23884));
            // Y goes through the same conversion as X, and its text is assembled in an array whose
            // slot order is set by table indexes.
            AngleConverter.ToDegMinSec(point.Y, ValueTable.GetInt(23888), out degrees, out minutes, out seconds);
            minutes += seconds / ValueTable.GetDouble(23892);
            if (point.Y < ValueTable.GetDouble(23900))
            {
                sign = StringTable.Get(5620);
            }
            else
            {
                sign = "";
            }

            // The parts are X text, the separator string, Y sign, padded Y degrees and Y minutes;
            // Z is then appended after another separator with its own format.
            string[] parts = new string[ValueTable.GetInt(23908)];
            parts[ValueTable.GetInt(23912)] = position;
            parts[ValueTable.GetInt(23916)] = StringTable.Get(9724);
            parts[ValueTable.GetInt(23920)] = sign;
            string[] target = parts;
            int index = ValueTable.GetInt(23924);
            absDegrees = System.Math.Abs(degrees);
            target[index] = absDegrees.ToString(StringTable.Get(21228)).PadLeft(ValueTable.GetInt(23928), (char)ValueTable.GetInt(23932));
            parts[ValueTable.GetInt(23936)] = minutes.ToString(StringTable.Get(21233), NumberParser.CultureHolder.Invariant).PadLeft(ValueTable.GetInt(23940), (char)ValueTable.GetInt(23944));
            position = string.Concat(parts);
            position = string.Concat(position, StringTable.Get(9724), point.Z.ToString(StringTable.Get(7131), NumberParser.CultureHolder.Invariant));
            ForwardTimeout(ValueTable.GetInt(23948));
            ok = ValueTable.GetInt(23952) != 0;
            bool formattedValid = IsFormattedValid(value);
            // This opening request's result decides whether the main command below is sent.
            ok = ParseResponse(StringTable.Get(19794));
            // Only these Context values override the unit; the last two branches also require a
            // Subscription.Kind match, the last one Kind 0.
            if ((int)ActivationState.Client.Context == ValueTable.GetInt(23956))
            {
                unit = StringTable.Get(9910);
            }
            else if ((int)ActivationState.Client.Context == ValueTable.GetInt(23960))
            {
                unit = StringTable.Get(9926);
            }
            else if ((int)ActivationState.Client.Context == ValueTable.GetInt(23964) && (int)ActivationState.Client.Subscription.Kind == ValueTable.GetInt(23968))
            {
                unit = StringTable.Get(16766);
            }
            else if ((int)ActivationState.Client.Context == ValueTable.GetInt(23972) && (int)ActivationState.Client.Subscription.Kind == 0)
            {
                unit = StringTable.Get(21238);
            }

            if (ok)
            {
                // The command joins unit, model, name and note with the separator, then a
                // different string, then optionB, optionA and position, and a closing string
                // before the suffix.
                string[] command = new string[ValueTable.GetInt(23976)];
                command[ValueTable.GetInt(23980)] = StringTable.Get(21245);
                command[ValueTable.GetInt(23984)] = unit;
                command[ValueTable.GetInt(23988)] = StringTable.Get(9724);
                command[ValueTable.GetInt(23992)] = model;
                command[ValueTable.GetInt(23996)] = StringTable.Get(9724);
                command[ValueTable.GetInt(24000)] = name;
                command[ValueTable.GetInt(24004)] = StringTable.Get(9724);
                command[ValueTable.GetInt(24008)] = note;
                command[ValueTable.GetInt(24012)] = StringTable.Get(17020);
                command[ValueTable.GetInt(24016)] = optionB;
                command[ValueTable.GetInt(24020)] = StringTable.Get(9724);
                command[ValueTable.GetInt(24024)] = optionA;
                command[ValueTable.GetInt(24028)] = StringTable.Get(9724);
                command[ValueTable.GetInt(24032)] = position;
                command[ValueTable.GetInt(24036)] = StringTable.Get(21276);
                command[ValueTable.GetInt(24040)] = suffix;
                ok = ParseResponse(string.Concat(command));
                // After a sent command the thread sleeps for a table-given time before any further
                // request.
                System.Threading.Thread.Sleep(ValueTable.GetInt(24044));
            }

            // This extra request carries the unit, the resolved suffix and the client revision;
            // its result is kept in sent and does not change ok.
            if (ok && (int)ActivationState.Client.Context == ValueTable.GetInt(24048))
            {
                string suffixText = ResolveSuffix();
                string[] request = new string[ValueTable.GetInt(24052)];
                request[ValueTable.GetInt(24056)] = StringTable.Get(20389);
                request[ValueTable.GetInt(24060)] = unit;
                request[ValueTable.GetInt(24064)] = StringTable.Get(9724);
                request[ValueTable.GetInt(24068)] = suffixText;
                request[ValueTable.GetInt(24072)] = StringTable.Get(16803);
                request[ValueTable.GetInt(24076)] = ActivationState.Client.Revision.ToString();
                bool sent = ParseResponse(string.Concat(request));
            }

            // The note submission is tied to AttachNote and the remark length, not to ok, and
            // passes the full remark rather than the trimmed note; SetStatusCode is called before
            // ApplyState.
            if (ActivationState.ProductFlags.AttachNote)
            {
                if (remark.Length > ValueTable.GetInt(24080))
                {
                    SetStatusCode(ActivationState.ProductFlags.StatusCode);
                    bool submitted;
                    ApplyState(ValueTable.GetInt(24084) != 0, remark, out submitted);
                }
            }

            if (ok)
            {
                // For these two Context values the position is sent once more, and that result
                // becomes the return value.
                if ((int)ActivationState.Client.Context == ValueTable.GetInt(24088) || (int)ActivationState.Client.Context == ValueTable.GetInt(24092))
                {
                    ok = ParseResponse(string.Concat(StringTable.Get(21291), position));
                }
            }

            // ForwardReset closes what ForwardTimeout opened and runs whenever the method reaches
            // its return.
            ForwardReset();
            return ok;
        }
    }
}
