using System.Drawing;

namespace Dialogs
{
    /// <summary>
    /// The program's icons. Their art is not part of this source, so each is a blank 32 x 32
    /// placeholder.
    /// </summary>
    internal static class GpsIcons
    {
        private static Bitmap Blank() => new Bitmap(32, 32);

        public static Bitmap serial_white_32 => Blank();
        public static Bitmap bluetooth_white_32 => Blank();
        public static Bitmap PC_32 => Blank();
        public static Bitmap DropBox_32 => Blank();
        public static Bitmap google_drive_32 => Blank();
        public static Bitmap skydrive_32 => Blank();
        public static Bitmap ic_gps => Blank();
        public static Bitmap ic_gpsBase => Blank();
        public static Bitmap ZM06 => Blank();
    }
}
