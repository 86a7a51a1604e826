using System;

namespace Geodesy
{
    /// <summary>
    /// Projection settings (false offsets, central meridian, origin latitude, scale), loaded from
    /// embedded data.
    /// </summary>
    public struct ProjectionParameters
    {
        public String      Label;
        public Double      FalseEasting;
        public Double      FalseNorthing;
        public Double      CentralMeridian;
        public Double      LatitudeOfOrigin;
        public Double      ScaleFactor;

        /// <summary>
        /// Overwrites every field: Label becomes empty and the five doubles come from consecutive
        /// 8-byte slots 5044 to 5076. Calling this on a struct copy leaves the original untouched.
        /// </summary>
        public void    Read()
        {
            this.Label               = "";
            this.FalseEasting        = EmbeddedData.ReadDouble(5044);
            this.FalseNorthing       = EmbeddedData.ReadDouble(5052);
            this.CentralMeridian     = EmbeddedData.ReadDouble(5060);
            this.LatitudeOfOrigin    = EmbeddedData.ReadDouble(5068);
            this.ScaleFactor         = EmbeddedData.ReadDouble(5076);
        }
    }
}
