using System;
using System.Collections;

namespace Dialogs
{
    /// <summary>
    /// Abstract base class for parsing device frames
    /// </summary>
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// Parses a frame from the buffer into a record
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="record">Record read from buffer</param>
        /// <param name="isSpecificDevice">Whether the frame comes from the specific device</param>
        /// <returns>True when the frame was parsed</returns>
        protected bool TryParseFrame(byte[] buffer, out SensorRecord record, bool isSpecificDevice)
        {
            bool flag = false;
            // The record is always created and loaded, so callers get a non-null record even when
            // the method returns false.
            record = new SensorRecord();
            record.Load();
            int num;
            bool flag2;
            if (isSpecificDevice)
            {
                num = 0;
                // For the specific device, only the low six bits of the second byte decide whether
                // the frame is decoded, and the buffer must hold at least two bytes.
                flag2 = (buffer[1] & 0x3F) != 0;
            }
            else
            {
                // For other devices the frame is decoded when it has three bytes or fewer, or when
                // its third byte is not 42. Field reading then starts at bit 3.
                flag2 = ((buffer.Length <= 3) ? 1 : ((buffer[2] != 42) ? 1 : 0)) != 0;
                num = 3;
            }
            if (flag2)
            {
                // Bit offsets below count from byte 2 of the buffer, not from its start.
                BitArray ray = BitReader.ToBitArray(buffer, 2, buffer.Length);
                // These four bits are skipped, but the offset must still advance past them so that
                // the later fields stay aligned.
                BitReader.ReadInt(ray, num, 4);
                num += 4;
                int num2 = BitReader.ReadInt(ray, num, 2);
                num += 2;
                if (num2 == 5)
                {
                    record.Label = StringTable.Get(10413);
                }
                else
                {
                    record.Label = "";
                }
                long num3 = BitReader.ReadLong(ray, num, 32);
                // The 32-bit raw value spans 0 to uint.MaxValue and maps to 0 to 360.0, so raw
                // 2147483648 gives about 180.0 and full scale gives exactly 360.0.
                record.Temperature = num3 * 360.0 / (double)4294967295u;
                num += 32;
                num3 = BitReader.ReadLong(ray, num, 32);
                record.Pressure = num3 * 360.0 / (double)4294967295u;
                num += 32;
                int num4 = BitReader.ReadInt(ray, num, 14);
                // The 14-bit raw value (0 to 16383) maps linearly: raw 0 gives about -0.0024 and
                // raw 16383 gives (16383*70-40)/16383, about 69.998.
                record.Altitude = ((double)num4 * 70.0 - 40.0) / 16383.0;
                num += 14;
                num3 = BitReader.ReadLong(ray, num, 16);
                // The value is in thousandths, so the 16-bit range gives 0 to 65.535.
                record.Humidity = (double)num3 / 1000.0;
                num += 16;
                num3 = BitReader.ReadLong(ray, num, 16);
                record.WindSpeed = (double)num3 / 1000.0;
                num += 16;
                Log.Write(StringTable.Get(10418));
                Log.Write(StringTable.Get(10435) + record.Label);
                Log.Write(StringTable.Get(10460) + (record.Temperature * 360.0 / 360.0).ToString(StringTable.Get(10056)));
                Log.Write(StringTable.Get(10483) + (record.Pressure * 360.0 / 360.0).ToString(StringTable.Get(10056)));
                Log.Write(StringTable.Get(10508) + record.Humidity.ToString(StringTable.Get(7131)));
                Log.Write(StringTable.Get(10527) + record.WindSpeed.ToString(StringTable.Get(7131)));
                Log.Write(StringTable.Get(10546) + record.Altitude.ToString(StringTable.Get(10056)));
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Raises the event with the given index
        /// </summary>
        /// <param name="index">Index</param>
        protected void OnIndexChanged(int index)
        {
            // Copying the delegate to a local keeps it from becoming null if a listener
            // unsubscribes between the check and the call.
            BatteryHandler handler = this.committed;
            if (handler != null)
            {
                handler(index);
            }
        }

        /// <summary>
        /// Raises the change event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        protected void OnChanged(object sender, EventArgs e)
        {
            EventHandler handler = this.changed;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises the message event
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="flag">Flag passed to the listeners</param>
        protected void OnMessageLogged(string message, bool flag)
        {
            StatusMessageHandler handler = this.messageLogged;
            if (handler != null)
            {
                handler(message, flag);
            }
        }

        /// <summary>
        /// Raises the warning event
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="flag">Flag passed to the listeners</param>
        protected void OnWarningRaised(string message, bool flag)
        {
            LogMessageHandler handler = this.pendingState;
            if (handler != null)
            {
                handler(message, flag);
            }

        }
    }
}
