using System;
using System.Text;
using System.Threading;

namespace Telemetry
{
    public partial class ChecksumFrameWriter : BaseLogger
    {
        public override void HandleReply(string reply)
        {
            base.HandleReply(reply);
            // A completion marker takes priority: it ends the pending request and skips the value
            // parsing below.
            if (reply.IndexOf(StringTable.GetString(17806)) >= DataReader.ReadInt(7632))
            {
                awaitingFrame = DataReader.ReadInt(7636) != 0;
                ClearBuffers();
                OnReplyHandled();
                return;
            }
            int index = reply.IndexOf(StringTable.GetString(16573));
            if (index >= DataReader.ReadInt(7640))
            {
                // Skip past the marker, cut at the end character and drop a fixed substring, so
                // only the number is parsed.
                reply = reply.Substring(index + DataReader.ReadInt(7644));
                reply = TruncateAtChar(reply);
                reply = reply.Replace(StringTable.GetString(15746), "");
                RecordValidator.PrimaryValue =
                    (byte)IntParser.Parse(reply);
                return;
            }
            index = reply.IndexOf(StringTable.GetString(17825));
            if (index >= DataReader.ReadInt(7648))
            {
                reply = reply.Substring(index + DataReader.ReadInt(7652));
                reply = TruncateAtChar(reply);
                reply = reply.Replace(StringTable.GetString(15746), "");
                RecordValidator.SecondaryValue =
                    (byte)IntParser.Parse(reply);
            }
        }

        public override bool TryReadReply(out GeoPoint point,
            out bool isFixed, out PosXyz position)
        {
            bool result = base.TryReadReply(out point, out isFixed, out position);
            int elapsed = DataReader.ReadInt(7656);
            // Cleared before sending, so leftover text cannot end the wait early.
            Logger.Clear();
            HandleResponse((CorrectionFlags)DataReader.ReadInt(7660));
            while (Logger.Buffer == "" && elapsed < DataReader.ReadInt(7672))
            {
                Thread.Sleep(DataReader.ReadInt(7664));
                // The counter advances by its own step, not by measured time.
                elapsed += DataReader.ReadInt(7668);
            }
            Reset();
            if (Logger.Buffer.Length > DataReader.ReadInt(7676))
            {
                // Without a reply, the base class result is returned.
                result = RecordValidator.TryParse(out point, out isFixed, out position);
            }
            return result;
        }
    }
}
