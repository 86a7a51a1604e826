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
        public bool TryGetPosition(out Point3 point) => TryRead(out point, out _, out _);

        /// <summary>
        /// The text of a fix quality. The drivers' status texts are not part of this source (see
        /// RecordParserBase.InitializeStrings), so the quality shows as its number, as the drivers
        /// show a status code.
        /// </summary>
        public static string DescribeQuality(SignalQuality quality) => ((int)quality).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// The horizontal error of the position: the root of the summed squares of the latitude and
        /// longitude errors.
        /// </summary>
        public double HorizontalError => System.Math.Sqrt(LatitudeError * LatitudeError + LongitudeError * LongitudeError);

        public SystemCounts CountsBySystem => new SystemCounts(satellites);

        /// <summary>
        /// The satellites in view of each of the six systems.
        /// </summary>
        public class SystemCounts
        {
            public int Level1Count;
            public int Level2Count;
            public int Level3Count;
            public int Level4Count;
            public int Level5Count;
            public int Level6Count;

            public SystemCounts(List<Tile> satellites)
            {
                Level1Count = satellites.FindAll(s => s.System == PrecisionClass.Level1).Count;
                Level2Count = satellites.FindAll(s => s.System == PrecisionClass.Level2).Count;
                Level3Count = satellites.FindAll(s => s.System == PrecisionClass.Level3).Count;
                Level4Count = satellites.FindAll(s => s.System == PrecisionClass.Level4).Count;
                Level5Count = satellites.FindAll(s => s.System == PrecisionClass.Level5).Count;
                Level6Count = satellites.FindAll(s => s.System == PrecisionClass.Level6).Count;
            }
        }
    }
}
