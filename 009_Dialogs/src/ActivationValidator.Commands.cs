using System;

namespace Dialogs
{
    /// <summary>
    /// The driver's own state and the helpers its command chains share. A command goes to the
    /// receiver through ReadField, which waits for the receiver to answer it; between chains the
    /// receiver's output runs (IsEnabled5), and a chain stops it first (ResetState2) and starts it
    /// again at its end (SendFault).
    /// </summary>
    public partial class ActivationValidator : SessionChannel
    {
        /// <summary>
        /// Whether the receiver's output runs.
        /// </summary>
        protected bool IsEnabled5;

        /// <summary>
        /// Whether a named session is open, and its name.
        /// </summary>
        protected bool IsActive3;

        protected string LastValue;

        /// <summary>
        /// The text that marks the reply to the command in progress; empty when none is awaited.
        /// </summary>
        protected string Marker;

        /// <summary>
        /// On when the receiver has the later command set, read by LoadState on connecting; the
        /// receiver then also sends framed binary messages.
        /// </summary>
        protected OnOffState CurrentState;

        /// <summary>
        /// The bytes of an unfinished frame kept in Payload for the next read.
        /// </summary>
        protected int PendingLength;

        protected byte[] Payload;

        public ActivationValidator(bool retry) : base(retry)
        {
            IsEnabled5 = false;
            IsActive3 = false;
            LastValue = "";
            Marker = "";
            CurrentState = OnOffState.Off;
            PendingLength = 0;
            // Room for the longest frame: its 4 mark bytes, length and count bytes, and up to 255
            // bytes each of body and trailer.
            Payload = new byte[6 + 255 + 255];
        }

        /// <summary>
        /// After the link opens, the receiver's command set is read; it decides how received
        /// data is taken.
        /// </summary>
        protected override void ApplyChanges(ItemInfo info)
        {
            base.ApplyChanges(info);
            if (IsLoaded)
            {
                LoadState();
            }
        }

        /// <summary>
        /// A receiver with the later command set mixes framed binary messages into its text, so
        /// its data goes through ProcessBuffer; any other receiver sends text only.
        /// </summary>
        protected override void ProcessData(byte[] data, int count)
        {
            if (CurrentState == OnOffState.On)
            {
                ProcessBuffer(data, count);
            }
            else
            {
                base.ProcessData(data, count);
            }
        }

        protected bool ReadField(string command, bool waitForReply)
        {
            string answer;
            return ReadField(command, null, waitForReply, false, false, out answer);
        }

        protected bool ReadField(string command, bool waitForReply, bool reportError, bool parseResult, out string answer)
        {
            return ReadField(command, null, waitForReply, reportError, parseResult, out answer);
        }

        /// <summary>
        /// Sends command, with section after it when there is one. Without waitForReply the
        /// result tells only whether it was sent. Otherwise the receiver has taken the command
        /// when its reply repeats it; with parseResult, answer is then the value of the reply.
        /// A reply that does not repeat it carries the receiver's status code instead: answer is
        /// that code, and with reportError its text goes to LogMessage as an error.
        /// </summary>
        protected bool ReadField(string command, string section, bool waitForReply, bool reportError, bool parseResult, out string answer)
        {
            answer = "";
            if (Log == null)
            {
                return false;
            }
            string request = command + section + Separators.Delimiter;
            if (!waitForReply)
            {
                return Log.TryConfigure(request);
            }
            Marker = command;
            try
            {
                string reply;
                Log.TryConfigure(request, out reply);
                string text;
                if (reply.IndexOf(command) >= 0)
                {
                    if (parseResult)
                    {
                        ExtractSecondaryFields(reply, out answer, out text);
                    }
                    return true;
                }
                ExtractMarkedFields(reply, out answer, out text);
                if (reportError && answer.Length > 0)
                {
                    OnWarningRaised(text, true);
                }
                return false;
            }
            finally
            {
                Marker = "";
            }
        }

        /// <summary>
        /// The text up to the end of its field: the next ',', '*' or line break.
        /// </summary>
        protected string TrimAtSeparator(string text)
        {
            int end = text.IndexOfAny(new char[] { ',', '*', '\r', '\n' });
            if (end >= 0)
            {
                text = text.Substring(0, end);
            }
            return text;
        }

        /// <summary>
        /// Stops the receiver's output before a chain of commands, so its data does not run
        /// into their replies.
        /// </summary>
        private void ResetState2()
        {
            if (IsEnabled5)
            {
                Pause();
                IsEnabled5 = false;
            }
        }

        /// <summary>
        /// Starts the receiver's output again after a chain of commands, with the given options.
        /// </summary>
        private void SendFault(LogOptions options)
        {
            if (!IsEnabled5)
            {
                Options = options;
                ApplyOptions(options);
                IsEnabled5 = true;
            }
        }

        /// <summary>
        /// Applies a receiver profile: it becomes the profile the commands read, and the receiver
        /// gets its start-up commands. handler is told which profile is applied.
        /// </summary>
        private bool ValidateActivation(CharacterRecord record, DialogHandler handler)
        {
            Schedule = record;
            if (record == null)
            {
                return false;
            }
            if (handler != null)
            {
                handler(record.Title, record.DescribeMode());
            }
            ResetState2();
            OnDataFlushed();
            SendFault(Options);
            return true;
        }

        /// <summary>
        /// The service kind that takes this step needs no command beyond the service's address,
        /// port and user sent before it.
        /// </summary>
        private bool ValidateConfiguration()
        {
            return true;
        }
    }
}
