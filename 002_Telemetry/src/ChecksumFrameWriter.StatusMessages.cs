/*
 * Turns numeric status codes into display text and decodes small binary fields for the writer.
 * Nearly every constant comes from DataReader.ReadInt or ReadFloat with a numeric key, so ranges,
 * offsets and indices are fixed by those stored values and not by literals here. GetMessage
 * returns either a SoundFiles entry, chosen by an index that SoundFile reads, or a StringTable
 * string. ReadVector pulls three floats out of a byte buffer and passes them to SetBounds.
 * ComputeTimestamp offsets a stored base date by a week count and a millisecond count.
 */
using System;

namespace Telemetry
{
    public partial class ChecksumFrameWriter : BaseLogger
    {
        /// <summary>
        /// Reads an integer stored under key and uses it as the index into SoundFiles, so the
        /// lookup works only while that stored index falls inside SoundFiles.
        /// </summary>
        private static string SoundFile(int key)
        {
            return SerialDeviceBase.SoundFiles[DataReader.ReadInt(key)];
        }

        /// <summary>
        /// Narrows code with nested upper-bound tests, each against a stored threshold, then
        /// subtracts a stored base and switches on the offset. Anything that no case matches,
        /// including negative offsets, ends at the shared fallback SoundFile(7560).
        /// </summary>
        private string GetMessage(int code)
        {
            // Without a loaded SoundFiles table the code itself comes back as decimal text, for
            // example 42 becomes "42", and no StringTable lookup happens either.
            if (SerialDeviceBase.SoundFiles == null)
            {
                return code.ToString();
            }

            // Codes at or below the 7208 threshold are handled in this block; the 7212 test splits
            // them once more.
            if (code <= DataReader.ReadInt(7208))
            {
                if (code <= DataReader.ReadInt(7212))
                {
                    // If code minus the 7216 base is 3, this returns SoundFile(7268). An unmatched
                    // offset falls through to the next switch, so the earlier switch wins wherever
                    // the two bases produce overlapping offsets.
                    switch (code - DataReader.ReadInt(7216))
                    {
                        case 0: return SoundFile(7256);
                        case 1: return SoundFile(7260);
                        case 2: return SoundFile(7264);
                        case 3: return SoundFile(7268);
                        case 4: return SoundFile(7272);
                        case 5: return SoundFile(7276);
                        case 6: return StringTable.GetString(16691);
                        case 7: return StringTable.GetString(16718);
                    }
                    switch (code - DataReader.ReadInt(7220))
                    {
                        case 0: return SoundFile(7280);
                        case 1: return SoundFile(7284);
                        case 2: return SoundFile(7288);
                        case 3: return SoundFile(7292);
                        case 9: return SoundFile(7296);
                        case 10: return SoundFile(7300);
                    }
                    // Shared fallback: any code that none of the tried offsets in this branch
                    // match gets this entry.
                    return SoundFile(7560);
                }
                switch (code - DataReader.ReadInt(7224))
                {
                    case 0: return SoundFile(7304);
                    case 1: return SoundFile(7308);
                    case 2: return SoundFile(7312);
                }
                switch (code - DataReader.ReadInt(7228))
                {
                    case 0: return SoundFile(7316);
                    case 1: return SoundFile(7320);
                    case 2: return SoundFile(7324);
                    case 3: return SoundFile(7328);
                    case 4: return SoundFile(7332);
                    case 5: return SoundFile(7336);
                    case 6: return SoundFile(7340);
                    case 7: return SoundFile(7344);
                    case 8: return SoundFile(7348);
                    case 9: return SoundFile(7352);
                    case 10: return SoundFile(7356);
                    case 11: return SoundFile(7360);
                    case 12: return SoundFile(7364);
                    case 13: return SoundFile(7368);
                    case 14: return SoundFile(7372);
                    case 15: return SoundFile(7376);
                    case 16: return SoundFile(7380);
                    case 17: return SoundFile(7384);
                }
                return SoundFile(7560);
            }

            // Codes above 7208 but at or below 7232 are handled in this block; gaps in the case
            // lists, such as offsets 23 to 28 in the second switch, fall to the fallback.
            if (code <= DataReader.ReadInt(7232))
            {
                switch (code - DataReader.ReadInt(7236))
                {
                    case 0: return SoundFile(7388);
                    case 1: return SoundFile(7392);
                    case 2: return SoundFile(7396);
                    case 3: return SoundFile(7400);
                    case 4: return SoundFile(7404);
                    case 5: return SoundFile(7408);
                    case 6: return SoundFile(7412);
                    case 7: return SoundFile(7416);
                    case 8: return SoundFile(7420);
                    case 9: return SoundFile(7424);
                    case 10: return SoundFile(7428);
                    case 11: return SoundFile(7432);
                }
                switch (code - DataReader.ReadInt(7240))
                {
                    case 0: return SoundFile(7436);
                    case 1: return SoundFile(7440);
                    case 2: return SoundFile(7444);
                    case 3: return SoundFile(7448);
                    case 4: return SoundFile(7452);
                    case 5: return SoundFile(7456);
                    case 6: return SoundFile(7460);
                    case 7: return SoundFile(7464);
                    case 8: return SoundFile(7468);
                    case 9: return SoundFile(7472);
                    case 10: return SoundFile(7476);
                    case 11: return SoundFile(7480);
                    case 12: return SoundFile(7484);
                    case 13: return SoundFile(7488);
                    case 14: return SoundFile(7492);
                    case 15: return SoundFile(7496);
                    case 16: return SoundFile(7500);
                    case 17: return SoundFile(7504);
                    case 18: return SoundFile(7508);
                    case 19: return SoundFile(7512);
                    case 20: return SoundFile(7516);
                    case 21: return StringTable.GetString(16791);
                    case 22: return StringTable.GetString(16846);
                    case 29: return StringTable.GetString(16887);
                    case 30: return StringTable.GetString(16942);
                    case 31: return StringTable.GetString(16983);
                    case 32: return StringTable.GetString(17056);
                    case 33: return StringTable.GetString(17119);
                    case 34: return StringTable.GetString(17170);
                    case 35: return StringTable.GetString(17219);
                    case 36: return StringTable.GetString(17264);
                    case 39: return StringTable.GetString(17303);
                }
                return SoundFile(7560);
            }

            // The remaining codes are tried against three bases in order, and the first switch
            // with a matching offset decides the result.
            switch (code - DataReader.ReadInt(7244))
            {
                case 0: return SoundFile(7520);
                case 1: return SoundFile(7524);
                case 2: return SoundFile(7528);
                // Offsets 3 to 5 are mapped explicitly to the fallback, which stops them from
                // reaching the later switches.
                case 3:
                case 4:
                case 5:
                    return SoundFile(7560);
                case 6: return SoundFile(7532);
                case 7: return SoundFile(7536);
                case 8: return StringTable.GetString(17340);
                case 9: return StringTable.GetString(17401);
            }
            switch (code - DataReader.ReadInt(7248))
            {
                case 0: return StringTable.GetString(17448);
                case 1: return StringTable.GetString(17503);
                case 2: return StringTable.GetString(17550);
                case 3: return StringTable.GetString(17587);
                case 4: return StringTable.GetString(17614);
                // Offsets 5 to 8 are caught here the same way and never reach the 7252 switch.
                case 5:
                case 6:
                case 7:
                case 8:
                    return SoundFile(7560);
                case 9: return StringTable.GetString(17639);
            }
            switch (code - DataReader.ReadInt(7252))
            {
                case 0: return SoundFile(7540);
                case 1: return SoundFile(7544);
                case 2: return SoundFile(7548);
                case 3: return SoundFile(7552);
                case 4: return SoundFile(7556);
                case 9: return StringTable.GetString(17720);
            }
            return SoundFile(7560);
        }
        /// <summary>
        /// Active whenever the integer stored under 7564 is nonzero.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                return DataReader.ReadInt(7564) != 0;
            }
        }
        public override void Initialize2()
        {
            // Runs Reset, then FinishLoad, then ReadNamedValue, passing it a StringTable name and
            // a flag that is true when the value stored under 7568 is nonzero.
            Reset();
            FinishLoad();
            bool loaded = ReadNamedValue(StringTable.GetString(17767), DataReader.ReadInt(7568) != 0);
        }

        /// <summary>
        /// Reads x, y and z at fixed stored offsets from offset + index. The reads happen only when
        /// the guard below passes, so a short buffer leaves the bounds unchanged without any error.
        /// </summary>
        private void ReadVector(byte[] data, int offset, int index)
        {
            // The guard requires offset + index plus two stored sizes to stay strictly below
            // data.Length. Each BitConverter.ToSingle read takes four bytes in the machine's byte
            // order.
            if (offset + index + DataReader.ReadInt(7572) + DataReader.ReadInt(7576) < data.Length)
            {
                float x = BitConverter.ToSingle(data, offset + index + DataReader.ReadInt(7580));
                float y = BitConverter.ToSingle(data, offset + index + DataReader.ReadInt(7584));
                float z = BitConverter.ToSingle(data, offset + index + DataReader.ReadInt(7588));
                float length;
                // The comparison is on signed values, so only components above the stored
                // thresholds select the computed length. For example x = 3 and y = 4 give sqrt(9 +
                // 16) = 5; otherwise a stored constant is used.
                if (x > DataReader.ReadFloat(7592) || y > DataReader.ReadFloat(7596))
                {
                    length = (float)Math.Sqrt((double)(x * x + y * y));
                }
                else
                {
                    length = DataReader.ReadFloat(7600);
                }
                // Argument order is x, y, the derived length, then z.
                SetBounds(x, y, length, z);
            }
        }

        private DateTime ComputeTimestamp(int week, int milliseconds)
        {
            // The six stored integers fill DateTime's year, month, day, hour, minute and second
            // parameters; the result has DateTimeKind.Unspecified.
            DateTime date = new DateTime(DataReader.ReadInt(7604), DataReader.ReadInt(7608), DataReader.ReadInt(7612), DataReader.ReadInt(7616), DataReader.ReadInt(7620), DataReader.ReadInt(7624));
            // week is multiplied by a stored day count in int arithmetic before the result becomes
            // a double. With a multiplier m, week 2 adds 2·m days.
            date = date.AddDays((double)(week * DataReader.ReadInt(7628)));
            // Adds milliseconds after the days, for example 90000 adds one and a half minutes.
            // AddDays and AddMilliseconds throw ArgumentOutOfRangeException if the result leaves
            // DateTime's range.
            date = date.AddMilliseconds((double)milliseconds);
            return date;
        }
    }
}
