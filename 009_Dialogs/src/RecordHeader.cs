/*
 * Builds a record header whose fields are loaded from ValueTable by integer keys at construction,
 * with most values narrowed to short.
 */
namespace Dialogs
{
    public class RecordHeader
    {
        public short Version;
        public int DataLength;
        public short Flags;
        public short Reserved;
        public short Channels;
        public short SampleRate;
        public short BitsPerSample;
        public short Format;
        public short Padding;
        public short Checksum;
        /// <summary>
        /// The enum cast accepts any integer, including ones with no named member.
        /// </summary>
        public EnableState Kind;

        public RecordHeader()
        {
            LoadDefaults();
        }

        private void LoadDefaults()
        {
            Version = (short)ValueTable.GetValue(17120);
            // Only DataLength keeps the full int; the other numeric fields are cast to short,
            // which in an unchecked context drops the high bits.
            DataLength = ValueTable.GetValue(17124);
            Flags = (short)ValueTable.GetValue(17128);
            Reserved = (short)ValueTable.GetValue(17132);
            Channels = (short)ValueTable.GetValue(17136);
            SampleRate = (short)ValueTable.GetValue(17140);
            BitsPerSample = (short)ValueTable.GetValue(17144);
            Format = (short)ValueTable.GetValue(17148);
            Padding = (short)ValueTable.GetValue(17152);
            Checksum = (short)ValueTable.GetValue(17156);
            Kind = (EnableState)ValueTable.GetValue(17160);
        }
    }
}
