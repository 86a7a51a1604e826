using System.Collections.Generic;
using System.Globalization;

namespace Dialogs
{
    /// <summary>
    /// The readings of the current fix under the names the live status tree (PageTreePanel) reads
    /// them by.
    /// </summary>
    public partial class ChannelContext
    {
        public bool c6180bbe01353f2f03916477e5c837dac(out Point3 point) => TryRead(out point, out _, out _);

        public SignalQuality c0397caba06f22b11b725e7ea08e309aa => Quality;

        /// <summary>
        /// The text of a fix quality. The drivers' status texts are not part of this source (see
        /// RecordParserBase.InitializeStrings), so the quality shows as its number, as the drivers
        /// show a status code.
        /// </summary>
        public static string c48a190866c655472fb3fdba2c2ac476e(SignalQuality quality) => ((int)quality).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// The horizontal error of the position: the root of the summed squares of the latitude and
        /// longitude errors.
        /// </summary>
        public double cdc2b829af365a7cf028ce6936783fe5f => System.Math.Sqrt(LatitudeError * LatitudeError + LongitudeError * LongitudeError);

        public double cb255f739d4b015f50b8611a74ed04770 => AltitudeError;

        public short c420a5421540695cac0c36212c9d423c7 => SatelliteCount;

        public int c61a25c58638adbef302e738a7e0340e6 => Width;

        /// <summary>
        /// The age of the corrections, as the fix sentence gives it.
        /// </summary>
        public short c7ac6bbf88da19986a018c508601a0f57 => FixCount;

        public string c1d7626643bdb057623cc1d6b020506e2 => BaseId;

        public SystemCounts ce49b4c06f0101838a7b0b4b673602c53 => new SystemCounts(satellites);

        /// <summary>
        /// The satellites in view of each of the six systems.
        /// </summary>
        public class SystemCounts
        {
            public int c5ff6ed93a5c52ea698c51f0e87fe085b;
            public int c11824f1911ebbb3c74ccd5cfb847a435;
            public int c60d5441801f5d6405c743c82b6c8735f;
            public int c8be7eb837c3c6c5d4f9ea2cf2983773c;
            public int c580cdcd38392a4557d52b3bd848b367a;
            public int cffb231a0d3c1b062f1bce37d73c90199;

            public SystemCounts(List<Tile> satellites)
            {
                c5ff6ed93a5c52ea698c51f0e87fe085b = satellites.FindAll(s => s.System == PrecisionClass.Level1).Count;
                c11824f1911ebbb3c74ccd5cfb847a435 = satellites.FindAll(s => s.System == PrecisionClass.Level2).Count;
                c60d5441801f5d6405c743c82b6c8735f = satellites.FindAll(s => s.System == PrecisionClass.Level3).Count;
                c8be7eb837c3c6c5d4f9ea2cf2983773c = satellites.FindAll(s => s.System == PrecisionClass.Level4).Count;
                c580cdcd38392a4557d52b3bd848b367a = satellites.FindAll(s => s.System == PrecisionClass.Level5).Count;
                cffb231a0d3c1b062f1bce37d73c90199 = satellites.FindAll(s => s.System == PrecisionClass.Level6).Count;
            }
        }
    }
}
