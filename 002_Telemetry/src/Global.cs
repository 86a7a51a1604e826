/*
 * Loads a block of configuration values from DataReader into plain structs and one class, each
 * Read method pulling its fields from fixed absolute offsets. The offsets run on without gaps from
 * one type to the next, advancing by 8 after each double and by 4 after each int or float, so
 * PulseSettings starts the block and ThresholdSettings ends it. Booleans are stored as ints and
 * count as true when nonzero. Nested members (the GeoPoint fields and the ControlOptions probe)
 * are filled by calling their own Read from inside the owner's Read. Because most of these types
 * are structs, Read must be called on the stored variable itself, since calling it on a copy
 * leaves the original unchanged.
 */
using System;
using System.Collections.Generic;

namespace Telemetry
{
    public struct PulseSettings
    {
        #region variable

        public double Frequency;
        public double Amplitude;
        public double Offset;
        public double Duration;
        public double Delay;
        public double Width;
        public double Threshold;
        public int Repeat;
        public double Gain;
        public double Phase;
        
        #endregion

        /// <summary>
        /// Reads ten fields from 1072 through 1140. Repeat is an int at 1128, so the next double,
        /// Gain, sits at 1132 rather than 1136.
        /// </summary>
        public void Read()
        {
            Frequency = DataReader.ReadDouble(1072);
            Amplitude = DataReader.ReadDouble(1080);
            Offset = DataReader.ReadDouble(1088);
            Duration = DataReader.ReadDouble(1096);
            Delay = DataReader.ReadDouble(1104);
            Width = DataReader.ReadDouble(1112);
            Threshold = DataReader.ReadDouble(1120);
            Repeat = DataReader.ReadInt(1128);
            Gain = DataReader.ReadDouble(1132);
            Phase = DataReader.ReadDouble(1140);
        }
    }
    public struct WaveformData
    {
        public bool Enabled;
        public bool Inverted;

        public double StartLevel;

        public double EndLevel;

        public float Scale;

        public float Bias;

        public float Minimum;
        public float Maximum;

        public float Step;

        public float[] Samples;
        public float[] Timestamps;
        public float[] Weights;

        public void Read()
        {
            Enabled = (DataReader.ReadInt(1148) != 0);
            Inverted = (DataReader.ReadInt(1152) != 0);
            StartLevel = DataReader.ReadDouble(1156);
            EndLevel = DataReader.ReadDouble(1164);
            Scale = DataReader.ReadFloat(1172);
            Bias = DataReader.ReadFloat(1176);
            Minimum = DataReader.ReadFloat(1180);
            Maximum = DataReader.ReadFloat(1184);
            Step = DataReader.ReadFloat(1188);
            // The three arrays are sized from separate counts, so their lengths can differ, and a
            // loop index past the end of any of them throws IndexOutOfRangeException.
            Samples = new float[DataReader.ReadInt(1192)];
            Timestamps = new float[DataReader.ReadInt(1196)];
            Weights = new float[DataReader.ReadInt(1200)];
            // Start, end and step all come from DataReader, and the end and step are fetched again
            // on every pass. With start 0, end 3 and step 1, indices 0, 1 and 2 are filled, and
            // any index the loop skips keeps the default 0.
            for (int i = DataReader.ReadInt(1204); i < DataReader.ReadInt(1224); i += DataReader.ReadInt(1220))
            {
                // Every pass reads the same three offsets, so each filled index gets whatever
                // those offsets hold at that moment.
                Samples[i] = DataReader.ReadFloat(1208);
                Timestamps[i] = DataReader.ReadFloat(1212);
                Weights[i] = DataReader.ReadFloat(1216);
            }
        }
    }
    public struct ProjectInfo
    {
        public string Title;
        public double OriginX;
        public double OriginY;
        public double ExtentX;
        public double ExtentY;
        public double Padding;

        public void Read()
        {
            // Title is not taken from DataReader, and each Read resets it.
            Title = "";
            OriginX = DataReader.ReadDouble(1228);
            OriginY = DataReader.ReadDouble(1236);
            ExtentX = DataReader.ReadDouble(1244);
            ExtentY = DataReader.ReadDouble(1252);
            Padding = DataReader.ReadDouble(1260);
        }
    }
    struct ControlSettings
    {
        public bool IsActive;
        public GeoPoint Primary;
        public GeoPoint Secondary;
        public double Timeout;
        public double Interval;
        public bool IsRepeating;
        public bool IsDebounced;
        public bool IsPolled;
        public void Read()
        {
            IsActive = (DataReader.ReadInt(1268) != 0);
            // Primary and Secondary are filled by their own Read, between the IsActive and
            // Interval reads.
            Primary.Read();
            Secondary.Read();
            Interval = DataReader.ReadDouble(1272);
            IsRepeating = (DataReader.ReadInt(1280) != 0);
            IsDebounced = (DataReader.ReadInt(1284) != 0);
            IsPolled = (DataReader.ReadInt(1288) != 0);
        }
    }
    /// <summary>
    /// The only class in this group; the constructor always leaves Probe set to an object.
    /// </summary>
    public class DeviceConfig
    {
        public float InputGain;
        public float OutputGain;
        public float LowCut;
        public float HighCut;

        public SentenceType Mode;

        public float Attack;
        public float Release;
        public float Hold;
        public float Decay;
        public short Channel;
        public double StartFrequency;
        public double StopFrequency;
        public double CenterFrequency;

        public double Bandwidth;
        public double SampleRate;
        public double Tolerance;
        public ControlOptions Probe;
        public short Index;
        /// <summary>
        /// A null argument is replaced by a new ControlOptions so that Read, which the constructor
        /// calls at once, can call Probe.Read without a null reference. The object is therefore
        /// fully loaded as soon as it is built.
        /// </summary>
        public DeviceConfig(ControlOptions options)
        {
            if (options == null)
            {
                Probe = new ControlOptions();
            }
            else
            {
                Probe = options;
            }
            Read();
        }
        /// <summary>
        /// Can be called again later to reload every field. Probe reads its own values before
        /// Index, the last value here, at 1380.
        /// </summary>
        public void Read()
        {
            InputGain = DataReader.ReadFloat(1292);
            OutputGain = DataReader.ReadFloat(1296);
            LowCut = DataReader.ReadFloat(1300);
            HighCut = DataReader.ReadFloat(1304);
            // The cast accepts any int, including values that match no named SentenceType member.
            Mode = (SentenceType)DataReader.ReadInt(1308);
            Attack = DataReader.ReadFloat(1312);
            Release = DataReader.ReadFloat(1316);
            Hold = DataReader.ReadFloat(1320);
            Decay = DataReader.ReadFloat(1324);
            // Casting to short keeps the low 16 bits in the default unchecked context, so 70000
            // becomes 4464.
            Channel = (short)DataReader.ReadInt(1328);
            StartFrequency = DataReader.ReadDouble(1332);
            StopFrequency = DataReader.ReadDouble(1340);
            CenterFrequency = DataReader.ReadDouble(1348);
            Bandwidth = DataReader.ReadDouble(1356);
            SampleRate = DataReader.ReadDouble(1364);
            Tolerance = DataReader.ReadDouble(1372);
            Probe.Read();
            Index = (short)DataReader.ReadInt(1380);
        }
    }
    struct ChannelConfig
    {
        public bool IsMuted;
        public bool IsLocked;
        public short Priority;
        public GeoPoint Options;
        public short Slot;
        public short Group;
        public short Port;
        public short Lane;
        public short Order;
        public float Attack;
        public float Release;
        public float Hold;
        public float Decay;
        public SentenceType Mode;
        public float InputGain;
        public float LowCut;
        public float OutputGain;
        public float HighCut;
        public DateTime CreatedAt;
        public DateTime UpdatedAt;
        public List<double> Levels;
        public List<double> Thresholds;
        public List<double> Offsets;
        public double StartFrequency;
        public double StopFrequency;
        public double CenterFrequency;
        public double Bandwidth;
        public double SampleRate;
        public double Tolerance;
        public float Ratio;

        public void Read()
        {
            // Reads follow offset order rather than declaration order, so IsLocked comes from 1384
            // before IsMuted, and OutputGain at 1440 is read before LowCut at 1444.
            IsLocked = (DataReader.ReadInt(1384) != 0);
            IsMuted = (DataReader.ReadInt(1388) != 0);
            Priority = (short)DataReader.ReadInt(1392);
            Options.Read();
            Slot = (short)DataReader.ReadInt(1396);
            Group = (short)DataReader.ReadInt(1400);
            Port = (short)DataReader.ReadInt(1404);
            Lane = (short)DataReader.ReadInt(1408);
            Order = (short)DataReader.ReadInt(1412);
            Attack = DataReader.ReadFloat(1416);
            Release = DataReader.ReadFloat(1420);
            Hold = DataReader.ReadFloat(1424);
            Decay = DataReader.ReadFloat(1428);
            Mode = (SentenceType)DataReader.ReadInt(1432);
            InputGain = DataReader.ReadFloat(1436);
            OutputGain = DataReader.ReadFloat(1440);
            LowCut = DataReader.ReadFloat(1444);
            HighCut = DataReader.ReadFloat(1448);
            // The int is widened to long and taken as 100-nanosecond ticks after
            // DateTime.MinValue, so 10,000,000 gives one second past it. A negative value makes
            // the DateTime constructor throw ArgumentOutOfRangeException.
            CreatedAt = new DateTime(DataReader.ReadInt(1452));
            UpdatedAt = new DateTime(DataReader.ReadInt(1456));
            // Only Levels is checked. If Levels is null, all three lists are created; otherwise
            // all three are cleared and reused. Nothing here adds entries, so each Read leaves
            // them empty.
            if (Levels == null)
            {
                Levels = new List<double>();
                Thresholds = new List<double>();
                Offsets = new List<double>();
            }
            else
            {
                Levels.Clear();
                Thresholds.Clear();
                Offsets.Clear();
            }
            // The frequency block resumes at 1460 after the two 4-byte timestamps, and Ratio at
            // 1508 closes the struct's range.
            StartFrequency = DataReader.ReadDouble(1460);
            StopFrequency = DataReader.ReadDouble(1468);
            CenterFrequency = DataReader.ReadDouble(1476);
            Bandwidth = DataReader.ReadDouble(1484);
            SampleRate = DataReader.ReadDouble(1492);
            Tolerance = DataReader.ReadDouble(1500);
            Ratio = DataReader.ReadFloat(1508);
        }
    }
    struct ThresholdSettings
    {
        public bool IsEnabled;
        public bool IsInverted;
        public int Count;
        public bool IsLatched;
        public bool IsAveraged;
        public float LowerBound;
        public float UpperBound;
        public bool IsClamped;
        public float Hysteresis;
        public bool IsSmoothed;
        public int Window;
        public bool IsRising;
        public float Margin;
        public bool IsEdgeTriggered;

        /// <summary>
        /// Reads fourteen fields in declaration order from 1512 to 1564. They are four bytes apart
        /// because every value here is an int or a float.
        /// </summary>
        public void Read()
        {
            IsEnabled = (DataReader.ReadInt(1512) != 0);
            IsInverted = (DataReader.ReadInt(1516) != 0);
            Count = DataReader.ReadInt(1520);
            IsLatched = (DataReader.ReadInt(1524) != 0);
            IsAveraged = (DataReader.ReadInt(1528) != 0);
            LowerBound = DataReader.ReadFloat(1532);
            UpperBound = DataReader.ReadFloat(1536);
            IsClamped = (DataReader.ReadInt(1540) != 0);
            Hysteresis = DataReader.ReadFloat(1544);
            IsSmoothed = (DataReader.ReadInt(1548) != 0);
            Window = DataReader.ReadInt(1552);
            IsRising = (DataReader.ReadInt(1556) != 0);
            Margin = DataReader.ReadFloat(1560);
            IsEdgeTriggered = (DataReader.ReadInt(1564) != 0);
        }
    }
}
