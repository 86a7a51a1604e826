/*
 * Folds selected characters of a sentence into a running XOR value returned as a formatted string,
 * and lets a record read be replaced by a second read through RecordValidator. The checksum scan
 * takes its starting flag, start index, marker characters and step from DataReader.
 */
namespace Telemetry
{
    public partial class BoundaryScanner : BaseLogger
    {

        private string ComputeChecksum(string sentence)
        {
            int checksum = DataReader.ReadInt(11780);
            bool inside = ((byte)DataReader.ReadInt(11784)) != 0;
            string text = sentence;
            int index = DataReader.ReadInt(11788);
            // Characters count only while the inside flag is set, and the scan stops at the stop
            // character or at the end of the text.
            while (index < text.Length)
            {
                char current = text[index];
                if (current == DataReader.ReadInt(11792)) {
                    inside = ((byte)DataReader.ReadInt(11796)) != 0;
                }
                else if (current == DataReader.ReadInt(11800))
                {
                    break;
                } else if (inside) {
                    if (checksum == 0) {
                        // Both branches give the same value, since XOR with zero is identity: 'A'
                        // (65) gives 65, then 'B' (66) gives 65 ^ 66 = 3; Convert.ToByte throws
                        // for characters above 255.
                        checksum = ( (int) (System.Convert.ToByte(current)));
                    } else {
                        checksum = ( checksum ) ^ ( (int) (System.Convert.ToByte(current)) )  ;
                    }
                } ;
                index = index + ((DataReader.ReadInt(11804)) )  ;
            } ;
            return checksum.ToString(StringTable.GetString(23429));
        }
        public override bool TryReadChecksummedRecord
         (out GeoPoint point, out bool isValid, out PosXyz position) {
            // The base result stands unless TryParseEntry succeeds, in which case the entry is
            // logged and the outputs are overwritten by RecordValidator.
            bool result = base.TryReadChecksummedRecord(out point, out isValid, out position);
            string entry;
            if (TryParseEntry(StringTable.GetString(23434), out entry)) {
                Logger.Log(entry);
                result = RecordValidator.TryReadRecord(out point, out isValid, out position);
            }
            return result;
        }
    }
}
