/*
 * Describes one terrain tile (validity and compression flags, longitude bounds, offsets, height
 * range and three per-sample arrays) and fills all of it from embedded data in one Read call. Read
 * mutates the struct in place, so calling it on a copy leaves the original unchanged.
 */
using System;

namespace Geodesy
{
    public struct TerrainTile
    {
        public Boolean    IsValid;
        public Boolean    IsCompressed;
        public Double     MinLongitude;
        public Double     MaxLongitude;
        public Single     OffsetX;
        public Single     OffsetY;
        public Single     MinHeight;
        public Single     MaxHeight;
        public Single     HeightStep;
        public Single[]   HeightSamples;
        public Single[]   SlopeSamples;
        public Single[]   AspectSamples;

        public void    Read()
        {
            // The layout from 4964 is contiguous: two Int32 flags, where nonzero means true, then
            // two doubles, five singles, three Int32 array lengths and the loop's slots.
            this.IsValid          = EmbeddedData.ReadInt32(4964) != 0;
            this.IsCompressed     = EmbeddedData.ReadInt32(4968) != 0;
            this.MinLongitude     = EmbeddedData.ReadDouble(4972);
            this.MaxLongitude     = EmbeddedData.ReadDouble(4980);
            this.OffsetX          = EmbeddedData.ReadSingle(4988);
            this.OffsetY          = EmbeddedData.ReadSingle(4992);
            this.MinHeight        = EmbeddedData.ReadSingle(4996);
            this.MaxHeight        = EmbeddedData.ReadSingle(5000);
            this.HeightStep       = EmbeddedData.ReadSingle(5004);

            // New arrays replace any from an earlier Read, and each length has its own slot, so
            // the three arrays may differ in size.
            this.HeightSamples    = new Single[EmbeddedData.ReadInt32(5008)];
            this.SlopeSamples     = new Single[EmbeddedData.ReadInt32(5012)];
            this.AspectSamples    = new Single[EmbeddedData.ReadInt32(5016)];

            // Start, end and step are reread on every pass. Each visited index must be below all
            // three array lengths, or an IndexOutOfRangeException is thrown, and a zero step never
            // advances.
            for (Int32 i = EmbeddedData.ReadInt32(5020); i < EmbeddedData.ReadInt32(5040); i += EmbeddedData.ReadInt32(5036))
            {
                // Each visited index reads from the same offsets 5024, 5028 and 5032.
                this.HeightSamples[i]    = EmbeddedData.ReadSingle(5024);
                this.SlopeSamples[i]     = EmbeddedData.ReadSingle(5028);
                this.AspectSamples[i]    = EmbeddedData.ReadSingle(5032);
            }
        }
    }
}
