using System;
using System.Globalization;
using System.IO;

namespace Dialogs
{
    /// <summary>
    /// The receiver's settings as the driver reads and writes them one by one, and the caster
    /// session's data. A setting is read with the class's own query for it (the plain commands
    /// declared with the class); the receiver's reply repeats the query's tag, and the setting's
    /// values are the fields after it.
    /// </summary>
    public partial class AuthTokenHandler : SessionChannel
    {
        private bool TryQuery(string command, out string reply) => ParseResponse(command, out reply);

        private bool TryGetResponse(string command, out string reply) => ParseResponse(command, out reply);

        /// <summary>
        /// The values of the receiver's reply to query: the fields after the one that repeats its
        /// tag, the query's second field ("CNF" of "$PLEIQ,CNF,0,200"). None without such a reply.
        /// </summary>
        private string[] QueryValues(string query)
        {
            string reply;
            if (TryQuery(query, out reply))
            {
                string[] fields = reply.Split(',');
                int tag = Array.IndexOf(fields, query.Split(',')[1]);
                if (tag >= 0)
                {
                    string[] values = new string[fields.Length - tag - 1];
                    Array.Copy(fields, tag + 1, values, 0, values.Length);
                    return values;
                }
            }
            return new string[0];
        }

        private static bool TryShort(string[] values, int index, out short number)
        {
            bool valid = false;
            number = 0;
            if (index < values.Length)
            {
                int value = NumberParser.ParseInt(values[index], out valid);
                valid = valid && value >= short.MinValue && value <= short.MaxValue;
                number = valid ? (short)value : (short)0;
            }
            return valid;
        }

        private static bool TryNumber(string[] values, int index, out double number)
        {
            number = 0;
            return index < values.Length && double.TryParse(values[index], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// A switch of the receiver reads "1" when it is on.
        /// </summary>
        private static bool IsOn(string[] values, int index) => index < values.Length && values[index] == "1";

        /// <summary>
        /// Whether the receiver works as a base; otherwise it works as a rover.
        /// </summary>
        private bool ReadFlag()
        {
            string[] values = QueryValues(CmdCnfQuery);
            return values.Length > 0 && CnfBase.EndsWith("," + values[0]);
        }

        private bool ReportStatus(bool isBase)
        {
            return ParseResponse(isBase ? CnfBase : CnfRover);
        }

        /// <summary>
        /// The antenna height, and the setting of it.
        /// </summary>
        private bool TryReadDouble(out double height)
        {
            return TryNumber(QueryValues(CmdQueryAht), 0, out height);
        }

        private bool IsFormattedValid(double height)
        {
            return ParseResponse(string.Format(CultureInfo.InvariantCulture, CmdSetAhtFormat, height));
        }

        /// <summary>
        /// The kind of source the receiver takes its corrections from.
        /// </summary>
        private FixMode GetSourceKind()
        {
            short kind;
            return TryShort(QueryValues(RtkQuery100A), 0, out kind) ? (FixMode)kind : FixMode.None;
        }

        /// <summary>
        /// The network profile in use, and the source and category it names.
        /// </summary>
        private bool TryReadToken(out string token)
        {
            string[] values = QueryValues(CmdQueryNet100);
            token = values.Length > 0 ? values[0] : "";
            return values.Length > 0;
        }

        private bool TryReadPair(string token, out string source, out string category)
        {
            string[] values = QueryValues(string.Format(NetSetFormat, token));
            source = values.Length > 1 ? values[0] : "";
            category = values.Length > 1 ? values[1] : "";
            return values.Length > 1;
        }

        private bool TryParsePair(out bool enabled, out string first, out string second)
        {
            string[] values = QueryValues(CmdQueryNet102);
            enabled = IsOn(values, 0);
            first = values.Length > 2 ? values[1] : "";
            second = values.Length > 2 ? values[2] : "";
            return values.Length > 2;
        }

        /// <summary>
        /// The radio channel list: its number, and its record: id, switch, value, second value,
        /// lower and upper limit, and name.
        /// </summary>
        private bool TryParseCount(out short count)
        {
            return TryShort(QueryValues(RtkQuery3), 0, out count);
        }

        private bool TryParseRecord(short count, out short recordId, out bool enabled, out double value, out double secondValue, out short lower, out short upper, out string label)
        {
            string[] values = QueryValues(string.Format(RtkQueryFormat, count));
            enabled = IsOn(values, 1);
            label = values.Length > 6 ? values[6] : "";
            bool valid = TryShort(values, 0, out recordId);
            valid &= TryNumber(values, 2, out value);
            valid &= TryNumber(values, 3, out secondValue);
            valid &= TryShort(values, 4, out lower);
            valid &= TryShort(values, 5, out upper);
            return valid && values.Length > 6;
        }

        private bool TryParseName(out string name)
        {
            string[] values = QueryValues(RtkQuery7);
            name = values.Length > 0 ? values[0] : "";
            return values.Length > 0;
        }

        private bool TryParseFlagged(out bool enabled, out short value, out string text)
        {
            string[] values = QueryValues(RtkQuery2);
            enabled = IsOn(values, 0);
            text = values.Length > 2 ? values[2] : "";
            return TryShort(values, 1, out value) && values.Length > 2;
        }

        /// <summary>
        /// The output options: the level, the four logging switches, the automatic switch and
        /// the update rate.
        /// </summary>
        private bool TryParseLevel(out short level)
        {
            return TryShort(QueryValues(DctQuery3), 0, out level);
        }

        private bool TryParseKind(out UpdateRate rate)
        {
            short value;
            bool valid = TryShort(QueryValues(DctQuery2), 0, out value);
            rate = (UpdateRate)value;
            return valid;
        }

        private bool TryParseFlags(out bool first, out bool second, out bool third, out bool fourth)
        {
            string[] firstValues = QueryValues(CfgQuery64);
            string[] secondValues = QueryValues(CfgQuery8192);
            string[] thirdValues = QueryValues(CfgQuery128);
            string[] fourthValues = QueryValues(CmdCutQuery);
            first = IsOn(firstValues, 0);
            second = IsOn(secondValues, 0);
            third = IsOn(thirdValues, 0);
            fourth = IsOn(fourthValues, 0);
            return firstValues.Length > 0 && secondValues.Length > 0 && thirdValues.Length > 0 && fourthValues.Length > 0;
        }

        private bool TryParseToggle(out bool toggle)
        {
            string[] values = QueryValues(PurQuery);
            toggle = IsOn(values, 0);
            return values.Length > 0;
        }

        /// <summary>
        /// One item of the receiver's information; empty when the receiver does not give it.
        /// </summary>
        private string ReadInfo(string query)
        {
            string[] values = QueryValues(query);
            return values.Length > 0 ? values[values.Length - 1] : "";
        }

        /// <summary>
        /// The two names of the receiver's connection.
        /// </summary>
        private void LoadConnectionParts()
        {
            Reference = ReadInfo(CmdInfoQuery5);
            Location = ReadInfo(CmdInfoQuery29A);
        }

        /// <summary>
        /// The name, security and channel of the receiver's wireless network.
        /// </summary>
        private void LoadAlternateParts()
        {
            Url = ReadInfo(CmdInfoQuery19);
            Email = ReadInfo(CmdInfoQuery22);
            Phone = ReadInfo(CmdInfoQuery12);
        }

        /// <summary>
        /// Whether the receiver is activated, and the date of it; each stays unknown when the
        /// receiver does not give it.
        /// </summary>
        private void LoadCompletionState()
        {
            string[] values = QueryValues(CmdInfoQuery26);
            if (values.Length > 0)
            {
                IsCompleted = IsOn(values, values.Length - 1);
            }
            DateTime date;
            if (DateTime.TryParse(ReadInfo(CmdInfoQuery25), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                ExpiresAt = date;
            }
        }

        /// <summary>
        /// The receiver shows its variant by the name it reports.
        /// </summary>
        private string ResolveKeyName(string key)
        {
            return key;
        }

        /// <summary>
        /// Sets up the receiver with the profile in Schedule: its role and, when the profile holds
        /// one, its antenna height. handler is told which profile is applied.
        /// </summary>
        private bool Install(DialogHandler handler)
        {
            if (handler != null)
            {
                handler(Schedule.Title, Schedule.DescribeMode());
            }
            bool ok = ReportStatus(Schedule.Mode == ProcessState.Base);
            if (Schedule.MeasureRange.IsSet)
            {
                ok &= IsFormattedValid(Schedule.MeasureRange.Value);
            }
            return ok;
        }

        /// <summary>
        /// Before a file is fetched the receiver's data stream stops, so the file's blocks are
        /// the only data on the link.
        /// </summary>
        private void LoadSettings()
        {
            Pause();
        }

        /// <summary>
        /// A protected settings file of the program, in its data folder; content is empty when
        /// the file is not there.
        /// </summary>
        private bool ReadFile(string fileName, out string content)
        {
            content = "";
            string path = Path.Combine(PathProvider.GetUserProfilePath(), fileName);
            if (!File.Exists(path))
            {
                return false;
            }
            content = File.ReadAllText(path);
            return true;
        }

        /// <summary>
        /// The receiver's name and its rate, read from it the first time they are asked for after
        /// a connect.
        /// </summary>
        public override string DeviceName
        {
            get
            {
                if (Tag == null)
                {
                    ReadTitle();
                }
                return Tag;
            }
        }

        public override string RateText
        {
            get
            {
                if (Label == null)
                {
                    ReadVersion();
                }
                return Label;
            }
        }

        /// <summary>
        /// The caster's correction data goes to the receiver, over the correction link when one
        /// is open and else over the command link.
        /// </summary>
        protected override void OnData(byte[] data)
        {
            Logger link = TokenValidator ?? Log;
            if (link != null)
            {
                link.TrySend(data);
            }
        }

        /// <summary>
        /// The caster is sent the receiver's latest position sentence.
        /// </summary>
        protected override string GetHandshake()
        {
            return protocol.LastSentenceWithChecksum;
        }
    }
}
