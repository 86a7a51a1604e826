/*
 * Sends sequences of text commands through ReadField, building each command from StringTable
 * entries and reading each option flag from ValueTable. TryRecordError chains its steps through
 * one boolean, so most steps run only while every earlier one succeeded. Its branches depend on
 * ActivationState.Client's context, variant and subscription status. OnDataFlushed runs
 * CheckSettings and then a fixed series of commands whose results are ignored. OnStop and the
 * three flag setters share one pattern: call the base, reset state if IsEnabled5 is set, send one
 * command, and call SendFault only if IsEnabled5 was set on entry.
 */
using System.Threading;

namespace Dialogs
{
    public partial class ActivationValidator : SessionChannel
    {
        /// <summary>
        /// Returns the final value of flag. The out value applied keeps its table-derived start
        /// value unless ApplyState overwrites it.
        /// </summary>
        public override bool TryRecordError(string name, double offset, Point3 point, string code, out bool applied)
        {
            // Both starting values come from ValueTable. If flag starts false, every step guarded
            // by it is skipped, but the unguarded status steps further down still run.
            bool flag = ValueTable.GetInt(28092) != 0;
            applied = ValueTable.GetInt(28096) != 0;
            // ResetState2 runs before any command, whatever flag holds.
            this.ResetState2();
            if (flag)
            {
                string text = StringTable.Get(25448);
                flag = this.ReadField(text, ValueTable.GetInt(28100) != 0);
            }
            if (flag)
            {
                // When CurrentState is 0, the offset is first raised by a table value. The
                // adjusted offset is used both here, scaled by another table factor, and in the
                // point command below.
                if ((int) this.CurrentState == 0)
                {
                    offset += ValueTable.GetDouble(28104);
                }
                string text = StringTable.Get(23383) + offset * ValueTable.GetDouble(28112) + StringTable.Get(21228);
                flag = this.ReadField(text, ValueTable.GetInt(28120) != 0);
            }
            if (flag)
            {
                // Z is shifted by the same offset before formatting, so the Z that is sent
                // includes it. The command lists offset, then Y, then X, then Z. It uses the
                // invariant culture so the decimal separator does not follow the machine's locale,
                // and Z has its own format string.
                point.Z += offset;
                string text = StringTable.Get(27452) + offset.ToString(StringTable.Get(21233), NumberParser.CultureHolder.Invariant) + StringTable.Get(9724) + point.Y.ToString(StringTable.Get(21233), NumberParser.CultureHolder.Invariant) + StringTable.Get(19472) + point.X.ToString(StringTable.Get(21233), NumberParser.CultureHolder.Invariant) + StringTable.Get(19472) + point.Z.ToString(StringTable.Get(27509), NumberParser.CultureHolder.Invariant);
                // This overload takes a null second argument and three table flags. Its out reply
                // is discarded, and only the success result feeds flag.
                flag = this.ReadField(text, null, ValueTable.GetInt(28184) != 0, ValueTable.GetInt(28188) != 0, ValueTable.GetInt(28192) != 0, out string _);
            }
            // Runs only for three of the context values. The variant picks a suffix, with a
            // default entry when no listed variant matches, and a fixed prefix is added before
            // sending.
            if (((int) ActivationState.Client.Context == ValueTable.GetInt(28196) || (int) ActivationState.Client.Context == ValueTable.GetInt(28200) || (int) ActivationState.Client.Context == ValueTable.GetInt(28204)) && flag)
            {
                string text;
                if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28208))
                {
                    text = StringTable.Get(25284);
                }
                else if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28212))
                {
                    text = StringTable.Get(27390);
                }
                else if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28216))
                {
                    text = StringTable.Get(25293);
                }
                else if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28220))
                {
                    text = StringTable.Get(5542);
                }
                else if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28224))
                {
                    text = StringTable.Get(25304);
                }
                else if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28228))
                {
                    text = StringTable.Get(9901);
                }
                else if ((int) ActivationState.Client.Variant == ValueTable.GetInt(28232))
                {
                    text = StringTable.Get(25319);
                }
                else
                {
                    text = StringTable.Get(5522);
                }
                text = StringTable.Get(25336) + text;
                flag = this.ReadField(text, ValueTable.GetInt(28236) != 0);
            }
            if (flag)
            {
                // The note is sent only when it is longer than a table threshold. A failure here
                // stops the later guarded steps.
                if (ActivationState.Client.Note.Length > ValueTable.GetInt(28240))
                {
                    string text = StringTable.Get(25497) + ActivationState.Client.Note;
                    flag = this.ReadField(text, ValueTable.GetInt(28244) != 0);
                }
            }
            // The context picks one of three branches. Any other context sends nothing in this
            // part.
            if ((int) ActivationState.Client.Context == ValueTable.GetInt(28248))
            {
                // Only four subscription statuses, one of them 0, enter this block; for any other
                // status nothing inside it runs.
                if ((int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28252) || (int) ActivationState.Client.Subscription.Status == 0 || (int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28256) || (int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28260))
                {
                    if (flag)
                    {
                        string text = StringTable.Get(25540) + ActivationState.Client.Subscription.Group;
                        flag = this.ReadField(text, ValueTable.GetInt(28264) != 0);
                    }
                    if (flag)
                    {
                        string text = StringTable.Get(25573) + ActivationState.Client.Subscription.Label;
                        flag = this.ReadField(text, ValueTable.GetInt(28268) != 0);
                    }
                    if (flag)
                    {
                        string text = StringTable.Get(25614) + ActivationState.Client.Subscription.Locale;
                        flag = this.ReadField(text, ValueTable.GetInt(28272) != 0);
                    }
                    // These status checks do not test flag. A matching status runs its step even
                    // after an earlier failure, and its result replaces flag. For a status
                    // matching none of the three, flag keeps its value.
                    if ((int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28276))
                    {
                        flag = this.ValidateConfiguration();
                    }
                    else if ((int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28280))
                    {
                        string text = StringTable.Get(25655);
                        flag = this.ReadField(text, ValueTable.GetInt(28284) != 0);
                    }
                    else if ((int) ActivationState.Client.Subscription.Status == 0)
                    {
                        string text = StringTable.Get(25696);
                        flag = this.ReadField(text, ValueTable.GetInt(28288) != 0);
                    }
                    // Each ForwardTimeout call with a table value is paired with a ForwardReset
                    // after the ReadField it wraps, so the setting covers only that one command.
                    if (flag)
                    {
                        this.ForwardTimeout(ValueTable.GetInt(28292));
                        flag = this.ReadField(StringTable.Get(24666), ValueTable.GetInt(28296) != 0);
                        this.ForwardReset();
                    }
                    if (flag)
                    {
                        string text = StringTable.Get(25792);
                        this.ForwardTimeout(ValueTable.GetInt(28300));
                        flag = this.ReadField(text, ValueTable.GetInt(28304) != 0);
                        this.ForwardReset();
                        // The pause uses a table-supplied millisecond count and blocks the calling
                        // thread.
                        Thread.Sleep(ValueTable.GetInt(28308));
                    }
                    // Like the status checks above, this block ignores flag and overwrites it with
                    // its own result.
                    if ((int) ActivationState.Client.Subscription.Status == 0 || (int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28312) || (int) ActivationState.Client.Subscription.Status == ValueTable.GetInt(28316))
                    {
                        this.ForwardTimeout(ValueTable.GetInt(28320));
                        string text = StringTable.Get(27409);
                        flag = this.ReadField(text, ValueTable.GetInt(28324) != 0);
                        this.ForwardReset();
                    }
                }
            }
            else if ((int) ActivationState.Client.Context == ValueTable.GetInt(28328))
            {
                if (flag)
                {
                    string text = StringTable.Get(26185);
                    flag = this.ReadField(text, ValueTable.GetInt(28332) != 0);
                }
            }
            else if ((int) ActivationState.Client.Context == ValueTable.GetInt(28336))
            {
                if (flag)
                {
                    string text = StringTable.Get(26604);
                    flag = this.ReadField(text, ValueTable.GetInt(28340) != 0);
                }
                if (flag)
                {
                    // The channel value is appended through its ToString.
                    string text = StringTable.Get(24022) + ActivationState.Client.channel.ToString();
                    flag = this.ReadField(text, ValueTable.GetInt(28344) != 0);
                }
            }
            // ApplyState overwrites applied only when AttachNote is set and flag is still true;
            // otherwise applied keeps its starting value.
            if (ActivationState.ProductFlags.AttachNote && flag)
            {
                // A code longer than the threshold is cut with Substring, using a start and a
                // length taken from the table. Substring throws if the start plus the length
                // exceeds the code's length.
                if (code.Length > ValueTable.GetInt(28348))
                {
                    code = code.Substring(ValueTable.GetInt(28352), ValueTable.GetInt(28356));
                }
                this.ApplyState(ValueTable.GetInt(28360) != 0, code, out applied);
            }
            if (flag)
            {
                string text = StringTable.Get(27514);
                flag = this.ReadField(text, ValueTable.GetInt(28364) != 0);
            }
            if (flag)
            {
                // Waits before the final timed command, blocking the thread for a table-supplied
                // time.
                Thread.Sleep(ValueTable.GetInt(28368));
                this.ForwardTimeout(ValueTable.GetInt(28372));
                string text = StringTable.Get(27567);
                flag = this.ReadField(text, ValueTable.GetInt(28376) != 0);
                this.ForwardReset();
            }
            // Runs on every path, after success or failure, with a LogOptions value cast from the
            // table.
            this.SendFault((LogOptions) ValueTable.GetInt(28380));
            return flag;
        }

        /// <summary>
        /// Runs CheckSettings first, then sends four commands in order. No result is checked, so a
        /// failed command does not stop the ones after it.
        /// </summary>
        public override void OnDataFlushed()
        {
            this.CheckSettings();
            string text = StringTable.Get(25200);
            this.ReadField(text, ValueTable.GetInt(28384) != 0);
            text = StringTable.Get(25251);
            this.ReadField(text, ValueTable.GetInt(28388) != 0);
            // Only the third command is wrapped by ForwardTimeout and ForwardReset.
            this.ForwardTimeout(ValueTable.GetInt(28392));
            this.ReadField(StringTable.Get(24332), ValueTable.GetInt(28396) != 0);
            this.ForwardReset();
            text = StringTable.Get(24477);
            this.ReadField(text, ValueTable.GetInt(28400) != 0);
        }
        /// <summary>
        /// Reads a reply through the out overload. It sends one follow-up only when the read
        /// succeeded and the reply exactly equals one of five table strings. Any other reply, or a
        /// failed read, sends nothing.
        /// </summary>
        private void CheckSettings()
        {
            string text = "";
            if (this.ReadField(StringTable.Get(27608), ValueTable.GetInt(28404) != 0, ValueTable.GetInt(28408) != 0, ValueTable.GetInt(28412) != 0, out text) && (text == StringTable.Get(27657) || text == StringTable.Get(27666) || text == StringTable.Get(27675) || text == StringTable.Get(27684) || text == StringTable.Get(27693)))
            {
                string text2 = StringTable.Get(27702);
                this.ReadField(text2, ValueTable.GetInt(28416) != 0);
            }
        }

        /// <summary>
        /// The base runs first. IsEnabled5 is captured before ResetState2 runs, and that captured
        /// value alone decides whether SendFault runs at the end. The command itself is sent either
        /// way.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            bool wasEnabled = this.IsEnabled5;
            if (this.IsEnabled5)
            {
                this.ResetState2();
            }
            this.ReadField(StringTable.Get(25251), ValueTable.GetInt(28420) != 0);
            if (wasEnabled)
            {
                this.SendFault((LogOptions) ValueTable.GetInt(28424));
            }
        }

        /// <summary>
        /// Same shape as OnStop, but the command depends on value: one table string is sent for
        /// true and another for false.
        /// </summary>
        public override void SetFirstFlag(bool value)
        {
            base.SetFirstFlag(value);
            bool wasEnabled = this.IsEnabled5;
            if (this.IsEnabled5)
            {
                this.ResetState2();
            }
            if (value)
            {
                this.ReadField(StringTable.Get(24791), ValueTable.GetInt(28428) != 0);
            }
            else
            {
                this.ReadField(StringTable.Get(24836), ValueTable.GetInt(28432) != 0);
            }
            if (wasEnabled)
            {
                this.SendFault((LogOptions) ValueTable.GetInt(28436));
            }
        }

        /// <summary>
        /// Same pattern as SetFirstFlag, with its own pair of command strings and its own SendFault
        /// option.
        /// </summary>
        public override void SetSecondFlag(bool value)
        {
            base.SetSecondFlag(value);
            bool wasEnabled = this.IsEnabled5;
            if (this.IsEnabled5)
            {
                this.ResetState2();
            }
            if (value)
            {
                this.ReadField(StringTable.Get(24883), ValueTable.GetInt(28440) != 0);
            }
            else
            {
                this.ReadField(StringTable.Get(24926), ValueTable.GetInt(28444) != 0);
            }
            if (wasEnabled)
            {
                this.SendFault((LogOptions) ValueTable.GetInt(28448));
            }
        }

        /// <summary>
        /// Same pattern again. The IsEnabled5 value captured before the reset decides the final
        /// SendFault.
        /// </summary>
        public override void SetThirdFlag(bool value)
        {
            base.SetThirdFlag(value);
            bool wasEnabled = this.IsEnabled5;
            if (this.IsEnabled5)
            {
                this.ResetState2();
            }
            if (value)
            {
                this.ReadField(StringTable.Get(24971), ValueTable.GetInt(28452) != 0);
            }
            else
            {
                this.ReadField(StringTable.Get(25016), ValueTable.GetInt(28456) != 0);
            }
            if (wasEnabled)
            {
                this.SendFault((LogOptions) ValueTable.GetInt(28460));
            }
        }
    }
}
