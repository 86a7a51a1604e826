/*
 * Talks to a device through text commands sent with TryQuery, turning the replies into a list of
 * saved sessions, settings values and identity properties on the handler. Session listing runs in
 * two stages: it first collects reply pages, then cuts each page into separator-delimited blocks
 * of lines. Reset reads one comma-separated identity reply to pick a Metadata kind, and that kind
 * then decides which feature probes are sent through ParseResponse. Settings reads go to the
 * device only while IsDirty is set and isBusy is clear, and the small reader helpers copy comma
 * fields of single replies into properties.
 */
namespace Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// The first loop collects reply pages, sending ":save" first and "LMO reply:save" for
        /// every later page. A page is kept only when "started" is absent or appears before index 2
        /// and the reply is longer than 10 characters. Any failed query or rejected page ends the
        /// paging.
        /// </summary>
        public override bool TryGetSessions(List<SessionInfo> entries)
        {
            bool result = true;
            string reply;
            bool more = true;
            string command = string.Empty;
            List<string> replies = new List<string>();
            do
            {
                if (TryQuery($"{command}:save", out reply))
                {
                    if (reply.IndexOf("started") < 2)
                    {
                        if (reply.Length > 10)
                        {
                            command = "LMO reply";
                            replies.Add(reply);
                            // Paging goes on only when the page begins with a newline. For
                            // example, "\nabc..." splits so its first element is empty, and
                            // another page is requested.
                            more = reply.Split(new char[1] { '\n' })[0] == string.Empty;
                            continue;
                        }
                    }
                }
                more = false;
            }
            while (more);
            foreach (string item in replies)
            {
                result = false;
                reply = item;
                // Text before the first separator run is discarded. Each later run of 18 equals
                // signs opens one block.
                int position = reply.IndexOf("==================");
                if (position >= 0)
                {
                    reply = reply.Substring(position);
                    string label = "";
                    long byteCount = 0;
                    int year;
                    int month;
                    int day;
                    int hour;
                    int minute;
                    int second;
                    DateTime timestamp = default;
                    more = true;
                    do
                    {
                        // The leading separator is stripped and the next separator marks the end
                        // of the block. The last block runs to the end of the reply and stops the
                        // loop.
                        reply = reply.Substring("==================".Length);
                        position = reply.IndexOf("==================");
                        string block;
                        if (position >= 0)
                        {
                            block = reply.Substring(0, position);
                            reply = reply.Substring(position);
                        }
                        else
                        {
                            block = reply;
                            more = false;
                        }
                        string[] lines = block.Split(new char[1] { '\n' });
                        if (lines.Length >= 8)
                        {
                            bool failed = false;
                            try
                            {
                                label = lines[1];
                                byteCount = Convert.ToInt64(lines[2]);
                                // When the date or time line is too short, timestamp is not
                                // reassigned. It then keeps the value from an earlier block in
                                // this reply, or default for the first block.
                                if (lines[3].Length >= 8)
                                {
                                    if (lines[5].Length >= 5)
                                    {
                                        hour = Convert.ToInt16(lines[5].Substring(0, 2));
                                        minute = Convert.ToInt16(lines[5].Substring(3, 2));
                                        second = Convert.ToInt16(lines[5].Substring(6, 2));
                                        day = Convert.ToInt16(lines[3].Substring(0, 2));
                                        month = Convert.ToInt16(lines[3].Substring(3, 2));
                                        // The two-digit year is given the prefix "20". For
                                        // example, date "07/03/24" gives day 7, month 3 and year
                                        // 2024.
                                        year = Convert.ToInt16($"20{lines[3].Substring(6, 2)}");
                                        timestamp = new DateTime(year, month, day, hour, minute, second);
                                    }
                                }
                            }
                            catch
                            {
                                // A conversion error, such as a non-numeric byte count or an
                                // impossible date, drops only this block. Parsing goes on with the
                                // next block.
                                failed = true;
                            }
                            if (!failed)
                            {
                                SessionInfo entry = new()
                                {
                                    Timestamp = timestamp,
                                    Label = label,
                                    ByteCount = byteCount
                                };
                                entries.Add(entry);
                            }
                        }
                    }
                    while (more);
                }
            }
            return result;
        }

        /// <summary>
        /// Description and Slug are cleared before ":load" plus endpoint is sent. OnChanged is then
        /// raised once a second for five seconds. ForwardTimeout(1) is paired with ForwardReset in
        /// finally, so the reset runs even when an exception escapes. The method returns false only
        /// in that exception case.
        /// </summary>
        public override bool RestoreSession(string endpoint)
        {
            bool result;
            Description = null;
            Slug = null;
            string reply;
            string command = $":load{endpoint}";
            ForwardTimeout(1);
            try
            {
                result = true;
                bool sent = TryQuery(command, out reply);
                for (int attempt = 0; attempt < 5; attempt += 1)
                {
                    Thread.Sleep(1000);
                    this.OnChanged(this, null);
                }
            }
            catch
            {
                result = false;
            }
            finally
            {
                this.ForwardReset();
            }
            return result;
        }

        /// <summary>
        /// Both sizes are always stored, but only one raises OnIndexChanged. Width wins when it is
        /// in 1..3; otherwise height is used if it is in 1..8. For example, (5, 4) raises 4, (2, 6)
        /// raises 2 and (0, 0) raises nothing.
        /// </summary>
        public override void SetSize(int width, int height)
        {
            this.History.Width = width;
            this.History.Height = height;
            if (width > 0 && width <= 3)
                this.OnIndexChanged(width);
            else if (height > 0 && height <= 8)
                this.OnIndexChanged(height);
        }

        /// <summary>
        /// A mode in 1..3 takes precedence. Otherwise first must be in 1..8 or the read fails with
        /// value left at 0.
        /// </summary>
        public override bool TryReadFlag(out byte value)
        {
            value = 0;
            if (this.TryParseSettings(out bool enabled, out byte mode, out byte first, out byte second))
            {
                if (mode > 0 && mode <= 3)
                {
                    value = mode;
                }
                else
                {
                    if (!(first > 0 && first <= 8))
                        return false;
                    value = first;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Succeeds without a query when the handler is read-only, returning all zeros. When it is
        /// not dirty or is busy, it returns false. Otherwise "LMO:state" must give at least six
        /// comma fields.
        /// </summary>
        private bool TryParseSettings(out bool enabled, out byte mode, out byte first, out byte second)
        {
            bool result = false;
            enabled = false;
            mode = 0;
            first = 0;
            second = 0;
            int firstSeconds = 0;
            int secondSeconds = 0;
            if (IsDirty)
            {
                if (!this.isBusy)
                {
                    if (this.IsReadOnly)
                    {
                        result = true;
                    }
                    else
                    {
                        if (TryQuery("LMO:state", out string reply))
                        {
                            string[] fields = reply.Split(new char[1] { ',' });
                            if (fields.Length >= 6)
                            {
                                if (fields[3].Length > 0)
                                {
                                    // Fields 3 and 5 are minutes converted to seconds, with a
                                    // floor of 1. For example, "2" gives 120 and "0" gives 1. An
                                    // empty field leaves the value at 0.
                                    firstSeconds = Convert.ToInt32(fields[3]) * 60;
                                    if (firstSeconds < 1)
                                    {
                                        firstSeconds = 1;
                                    }
                                }
                                if (fields[5].Length > 0)
                                {
                                    secondSeconds = Convert.ToInt32(fields[5]) * 60;
                                    if (secondSeconds < 1)
                                    {
                                        secondSeconds = 1;
                                    }
                                }
                                result = true;
                            }
                        }
                    }
                    if (result)
                    {
                        // The enabled check uses the full seconds. The byte casts then keep only
                        // the low eight bits, so 120 stays 120 and 300 becomes 44.
                        enabled = firstSeconds >= 30 || secondSeconds >= 300;
                        first = (byte)firstSeconds;
                        second = (byte)secondSeconds;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The first field of the "LMO:satellite" reply selects the Metadata kind. An unmatched
        /// value leaves Metadata as it was. Field 1 is passed through ResolveKeyName into Author,
        /// and field 2 becomes Description.
        /// </summary>
        protected override void Reset()
        {
            if (TryQuery("LMO:satellite", out string reply))
            {
                string[] fields = reply.Split(new char[1] { ',' });
                if (fields.Length >= 6)
                {
                    if (fields[0] == "LmoS1")
                    {
                        this.Metadata = ErrorKind.S1;
                    }
                    else if (fields[0] == "LmoS2")
                    {
                        this.Metadata = ErrorKind.S2;
                    }
                    else if (fields[0] == "LmoS3")
                    {
                        this.Metadata = ErrorKind.S3;
                    }
                    else if (fields[0] == "LmoS4")
                    {
                        this.Metadata = ErrorKind.S4;
                    }
                    else if (fields[0] == "LmoS5")
                    {
                        this.Metadata = ErrorKind.S5;
                    }
                    this.Author = ResolveKeyName(fields[1]);
                    Description = fields[2];
                    string whole = fields[4].ToString();
                    // Field 5 is left-padded with zeros to seven digits and appended as the
                    // fraction of field 4. For example, whole "12" and fraction "345" give
                    // 12.0000345; adding 180 gives about 192.0000345, which is stored as float
                    // text.
                    string fraction = $"{"0000000".ToString()}{fields[5].ToString()}";
                    fraction = fraction.Substring(fraction.Length - 7, 7);
                    this.Category =
                        ((float)(NumberParser.ParseDouble($"{whole}.{fraction}") + 180)).ToString();
                }
            }
            // For S1, a positive "LMO:block" probe upgrades the kind to S1G1, appends "/G1" to
            // Author and forces IsExpanded. Otherwise "LMO:guard" decides. Kinds not handled here
            // send no probes and keep their earlier flags.
            if (this.Metadata == ErrorKind.S1)
            {
                if (this.ParseResponse("LMO:block"))
                {
                    this.Metadata = ErrorKind.S1G1;
                    this.Author += "/G1";
                    this.IsExpanded = true;
                }
                else
                {
                    this.IsExpanded = this.ParseResponse("LMO:guard");
                }
                this.IsPinned = this.ParseResponse("LMO:rate");
            }
            else if (this.Metadata == ErrorKind.S3)
            {
                this.IsExpanded = this.ParseResponse("LMO:block");
                this.IsPinned = this.ParseResponse("LMO:rate");
            }
            else if (this.Metadata == ErrorKind.S4 ||
                this.Metadata == ErrorKind.S5)
            {
                this.IsExpanded = this.ParseResponse("LMO:block");
                this.IsPinned = this.ParseResponse("LMO:flash");
                // For S4 and S5, IsPinned is true when either the flash or the camera probe
                // succeeds. The camera probe is sent only when the flash probe fails.
                if (this.IsPinned == false)
                    this.IsPinned =
                        this.ParseResponse("LMO:camera_on");
            }
        }

        /// <summary>
        /// Tag takes the first comma field of the "LMO:trainid" reply. An empty reply leaves Tag
        /// unchanged, and the query's return value is not checked.
        /// </summary>
        private void ReadTitle()
        {
            bool found = TryQuery("LMO:trainid", out string reply);
            if (reply.Length > 0)
            {
                string[] fields = reply.Split(new char[1] { ',' });
                if (fields.Length > 0)
                {
                    this.Tag = fields[0];
                }
            }
        }

        /// <summary>
        /// Label takes the first comma field of the "LMO:speed" reply, and an empty reply leaves it
        /// unchanged.
        /// </summary>
        private void ReadVersion()
        {
            TryQuery("LMO:speed", out string reply);
            if (reply.Length > 0)
            {
                string[] fields = reply.Split(new char[1] { ',' });
                if (fields.Length > 0)
                {
                    this.Label = fields[0];
                }
            }
        }

        /// <summary>
        /// Slug joins fields 1 and 3 of the "LMO:satellite" reply with a dot. It needs at least
        /// four fields; for example, "a,b,c,d" gives "b.d".
        /// </summary>
        private void ReadCombinedCode()
        {
            TryQuery("LMO:satellite", out string reply);
            if (reply.Length > 0)
            {
                string[] fields = reply.Split(new char[1] { ',' });
                if (fields.Length > 3)
                {
                    this.Slug = $"{fields[1]}.{fields[3]}";
                }
            }
        }

        /// <summary>
        /// Summary takes the first comma field of the "LMO:version" reply, and an empty reply
        /// leaves it unchanged.
        /// </summary>
        private void ReadLabel()
        {
            bool found = TryQuery("LMO:version", out string reply);
            if (reply.Length > 0)
            {
                string[] fields = reply.Split(new char[1] { ',' });
                if (fields.Length > 0)
                {
                    this.Summary = fields[0];
                }
            }
        }
    }
}
