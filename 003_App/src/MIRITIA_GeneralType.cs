/*
 * Builds fixed lookup tables of serial settings once in the static constructor: baud rates, packet
 * lengths, and stop-bit and parity options paired with display names. The static constructor runs
 * before any static field is read, so callers see filled arrays rather than the null initializers.
 * The instance constructor does nothing.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Pairs a display string with the StopBits value it selects, so a list can show the name and
    /// hand back the enum.
    /// </summary>
    public struct StopBitsEntry
    {
        public StopBitsEntry(string name, System.IO.Ports.StopBits stopBits)
        {
            this.Name = name;
            this.StopBits = stopBits;
        }

        public string Name;
        public System.IO.Ports.StopBits StopBits;

    }

    /// <summary>
    /// Pairs a display string with the Parity value it selects, in the same way as StopBitsEntry.
    /// </summary>
    public struct ParityEntry
    {
        public ParityEntry(string name, System.IO.Ports.Parity parity)
        {
            this.Name = name;
            this.Parity = parity;
        }

        public string Name;
        public System.IO.Ports.Parity Parity;

    }


    public class ConfigTables
    {
        public static int[] IntValues = null;

        public static Int16[] ShortValues = null;

        public static StopBitsEntry[] StopBitsOptions = null;

        public static ParityEntry[] ParityOptions =  null;


        public ConfigTables()
        {
        }


        static ConfigTables()
        {
            int[]  baudRate = { 4, 9600, 14400, 19200, 38400, 57600, 115200, 921600, 1000000, 2000000, 3000000, 4000000 };
            IntValues = baudRate;

            Int16[] packetLength =  { 8, 8};
            // The 8s from the initializer are overwritten here and on the next line, so the array
            // ends up holding the two PacketLength values cast to Int16.
            packetLength[0] = (Int16) PacketLength.PACKET_LENGTH_LENGTH_8;                    // Length 
            packetLength[1] = (Int16) PacketLength.PACKET_LENGTH_LENGTH_12;
            ShortValues = packetLength;

            StopBitsEntry[] stopBitsOptions = new StopBitsEntry[3];
            // Only values that System.IO.Ports.SerialPort accepts as StopBits are listed here.
            stopBitsOptions[0] = new StopBitsEntry("OnePointFive", StopBits.OnePointFive);
            stopBitsOptions[1] = new StopBitsEntry("One", StopBits.One);
            stopBitsOptions[2] = new StopBitsEntry("Two", StopBits.Two);

            StopBitsOptions = stopBitsOptions;

            // Array order fixes the index a caller uses: 0 is None, 1 is Even, 2 is Odd.
            ParityEntry[] parityOptions = new ParityEntry[3];
            parityOptions[0] = new ParityEntry("None", Parity.None);
            parityOptions[1] = new ParityEntry("Even", Parity.Even);
            parityOptions[2] = new ParityEntry("Odd", Parity.Odd);

            ParityOptions = parityOptions;
        }

    }  // end of ConfigTables class



}   // end of the name space
