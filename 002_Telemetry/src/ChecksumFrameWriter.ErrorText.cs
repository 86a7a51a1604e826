using System;
using System.Text;
namespace Telemetry {
    public partial class ChecksumFrameWriter: BaseLogger
    {
            /// <summary>
            /// Maps a receiver status code to its message text. Zero maps to no text, and any code
            /// matching none of the values read below gets the same text as the first match.
            /// </summary>
            private String GetMessageText(short code)        
        {
                    if (code == 0)
            {
                return "";
            }
                    // Codes are compared in this order, so if two read values are equal, only the
                    // earlier branch can ever return.
                    if (code == DataReader.ReadInt(4964))
            {
                return StringTable.GetString(9527);
            }
                    if (code == DataReader.ReadInt(4968))
            {
                return StringTable.GetString(10307);
            }
                    if (code == DataReader.ReadInt(4972))
            {
                return StringTable.GetString(10312);
            }
                    if (code == DataReader.ReadInt(4976))
            {
                return StringTable.GetString(10317);
            }
                    if (code == DataReader.ReadInt(4980))
            {
                return StringTable.GetString(10324);
            }
                    if (code == DataReader.ReadInt(4984))
            {
                return StringTable.GetString(9502);
            }
                    if (code == DataReader.ReadInt(4988))
            {
                return StringTable.GetString(9509);
            }
                    if (code == DataReader.ReadInt(4992))
            {
                return StringTable.GetString(9518);
            }
            // Default for unknown codes.
            return StringTable.GetString(9527);
        }
            public override void Initialize()
        {
            // Checks run on every start-up.
            RunChecks();
        }
    }
}
