using System;

namespace Telemetry
{
    public enum PriorityLevel : int
    {
        RTCM3 = 0,
        RTCM2 = 1,
        RTCA = 2,
        CMRPLUS = 3,
        CMR = 4,
        DGPS = 5,
        LeicaProprietary = 6,
        NovatelX = 7,
        GeoMaxX = 8,
        RTCM3MSM = 9
    }

    public enum PositionMode : int
    {
        Standalone = 0,
        Differential = 1,
        Rtk = 2
    }

    public enum AlertLevel : int
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }

    public enum DataChannel : int
    {
        Off = 0,
        Raw = 1,
        Smoothed = 2,
        Full = 3
    }

    public enum ReadStatus : int
    {
        Pending = 0,
        Running = 1,
        Done = 2,
        Failed = 3
    }

    public enum ConnectionState : int
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Streaming = 3,
        Closing = 4
    }

    public enum ReceiverState : int
    {
        Idle = 0,
        Searching = 1,
        Tracking = 2,
        Locked = 3,
        Faulted = 4
    }

    public enum FixMode : int
    {
        Standard = 0,
        Extended = 1
    }

    public enum ErrorCode : int
    {
        None = 0,
        Timeout = 1,
        ParityError = 2,
        FramingError = 3,
        Overrun = 4,
        ChecksumError = 5,
        NoSignal = 6,
        Unsupported = 7,
        Busy = 8,
        Disconnected = 9,
        Unknown = 10
    }

    public enum GnssSystem : int
    {
        Gps = 0,
        Glonass = 1,
        Galileo = 2,
        Sbas = 3,
        BeiDou = 4
    }

    [Flags]
    public enum CorrectionFlags : int
    {
        None = 0,
        Strict = 1
    }

    public class SatelliteEntry
    {
        public short Prn;

        public float Pseudorange;

        public float Doppler;

        public short LockCount;

        public bool IsValid;

        public bool HasSlip;

        public GnssSystem Constellation;

        public bool HalfCycle;

        public bool IsOutlier;

        public bool IsNew;

        public SatelliteEntry()
        {
            this.Prn = (short)DataReader.ReadInt(16364);
            this.Pseudorange = DataReader.ReadFloat(16368);
            this.Doppler = DataReader.ReadFloat(16372);
            this.LockCount = (short)DataReader.ReadInt(16376);
            this.IsValid = DataReader.ReadInt(16380) != 0;
            this.HasSlip = DataReader.ReadInt(16384) != 0;
            this.Constellation = (GnssSystem)DataReader.ReadInt(16388);
            this.HalfCycle = DataReader.ReadInt(16392) != 0;
            this.IsOutlier = DataReader.ReadInt(16396) != 0;
            this.IsNew = DataReader.ReadInt(16400) != 0;
        }

        public void Load()
        {
            this.Pseudorange = DataReader.ReadFloat(16332);
            this.Doppler = DataReader.ReadFloat(16336);
            this.LockCount = (short)DataReader.ReadInt(16340);
            this.IsValid = DataReader.ReadInt(16344) != 0;
            this.HasSlip = DataReader.ReadInt(16348) != 0;
            this.HalfCycle = DataReader.ReadInt(16352) != 0;
            this.IsOutlier = DataReader.ReadInt(16356) != 0;
            this.IsNew = DataReader.ReadInt(16360) != 0;
        }
    }

    public struct ReceiverSettings
    {
        public short PortId;

        public short ElevationMask;

        public short SampleRate;

        public bool EnableSbas;

        public bool EnableGlonass;

        public bool EnableGalileo;

        public bool EnableBeiDou;

        public bool EnableRaw;

        public short MessageRate;

        public PositionMode Protocol;

        public FixMode Mode;

        public bool EnableLogging;

        public bool EnableSmoothing;

        public double Latitude;

        public double Longitude;

        public bool Enabled;
    }

    public class ObservationTracker
    {
        public const short MaxSatellites = 300;

        public short GpsCount;

        public short GlonassCount;

        public short GalileoCount;

        public short SbasCount;

        public short BeiDouCount;

        public short EpochCount;

        public SatelliteEntry[] Entries = new SatelliteEntry[DataReader.ReadInt(16684)];

        public ObservationTracker()
        {
            this.GpsCount = (short)DataReader.ReadInt(16688);
            this.GlonassCount = (short)DataReader.ReadInt(16692);
            this.EpochCount = (short)DataReader.ReadInt(16696);
            this.GalileoCount = (short)DataReader.ReadInt(16700);
            this.SbasCount = (short)DataReader.ReadInt(16704);
            this.BeiDouCount = (short)DataReader.ReadInt(16708);
        }

        public short TotalCount
        {
            get
            {
                return (short)(this.GpsCount + this.GlonassCount + this.GalileoCount + this.SbasCount + this.BeiDouCount);
            }
        }

        public void RefreshEntries()
        {
            for (int i = DataReader.ReadInt(16404); i <= DataReader.ReadInt(16412); i += DataReader.ReadInt(16408))
            {
                if (this.Entries[i] != null)
                {
                    this.Entries[i].Load();
                }
            }
            this.EpochCount = (short)DataReader.ReadInt(16416);
            this.GpsCount = (short)DataReader.ReadInt(16420);
            this.GlonassCount = (short)DataReader.ReadInt(16424);
            this.GalileoCount = (short)DataReader.ReadInt(16428);
            this.SbasCount = (short)DataReader.ReadInt(16432);
            this.BeiDouCount = (short)DataReader.ReadInt(16436);
        }

        public void ResetSystem(GnssSystem system)
        {
            for (int i = DataReader.ReadInt(16440); i <= DataReader.ReadInt(16448); i += DataReader.ReadInt(16444))
            {
                if (this.Entries[i] != null && this.Entries[i].Constellation == system)
                {
                    this.Entries[i].Load();
                }
            }
            if (system == GnssSystem.Gps)
            {
                this.GpsCount = (short)DataReader.ReadInt(16452);
                return;
            }
            if ((int)system == DataReader.ReadInt(16456))
            {
                this.GlonassCount = (short)DataReader.ReadInt(16460);
                return;
            }
            if ((int)system == DataReader.ReadInt(16464))
            {
                this.GalileoCount = (short)DataReader.ReadInt(16468);
                return;
            }
            if ((int)system == DataReader.ReadInt(16472))
            {
                this.SbasCount = (short)DataReader.ReadInt(16476);
                return;
            }
            if ((int)system == DataReader.ReadInt(16480))
            {
                this.BeiDouCount = (short)DataReader.ReadInt(16484);
            }
        }

        public void UpdateSystemCount(GnssSystem system)
        {
            if (system == GnssSystem.Gps)
            {
                this.GpsCount = (short)DataReader.ReadInt(16488);
            }
            else if (system == GnssSystem.Glonass)
            {
                this.GlonassCount = (short)DataReader.ReadInt(16496);
            }
            else if (system == GnssSystem.Galileo)
            {
                this.GalileoCount = (short)DataReader.ReadInt(16504);
            }
            else if (system == GnssSystem.Sbas)
            {
                this.SbasCount = (short)DataReader.ReadInt(16512);
            }
            else if (system == GnssSystem.BeiDou)
            {
                this.BeiDouCount = (short)DataReader.ReadInt(16520);
            }
            for (int i = DataReader.ReadInt(16524); i <= DataReader.ReadInt(16572); i += DataReader.ReadInt(16568))
            {
                if (this.Entries[i] != null && this.Entries[i].Constellation == system)
                {
                    if (!this.Entries[i].HalfCycle)
                    {
                        this.Entries[i].Load();
                    }
                    this.Entries[i].HalfCycle = DataReader.ReadInt(16528) != 0;
                    if (this.Entries[i].IsValid)
                    {
                        if (system == GnssSystem.Gps)
                        {
                            this.GpsCount = (short)(this.GpsCount + DataReader.ReadInt(16532));
                        }
                        else if (system == GnssSystem.Glonass)
                        {
                            this.GlonassCount = (short)(this.GlonassCount + DataReader.ReadInt(16540));
                        }
                        else if (system == GnssSystem.Galileo)
                        {
                            this.GalileoCount = (short)(this.GalileoCount + DataReader.ReadInt(16548));
                        }
                        else if (system == GnssSystem.Sbas)
                        {
                            this.SbasCount = (short)(this.SbasCount + DataReader.ReadInt(16556));
                        }
                        else if (system == GnssSystem.BeiDou)
                        {
                            this.BeiDouCount = (short)(this.BeiDouCount + DataReader.ReadInt(16564));
                        }
                    }
                }
            }
        }

        public void UpdateObservation(GnssSystem system, int prn, bool valid, double pseudorange, double doppler, int lockCount)
        {
            if (prn > DataReader.ReadInt(16576) && prn <= DataReader.ReadInt(16580))
            {
                if (pseudorange > DataReader.ReadDouble(16584) || doppler > DataReader.ReadDouble(16592) || lockCount > DataReader.ReadInt(16600))
                {
                    SatelliteEntry sat = this.Entries[prn];
                    if (sat == null)
                    {
                        sat = new SatelliteEntry();
                        sat.Constellation = system;
                        this.Entries[prn] = sat;
                    }
                    float rangeValue = (float)pseudorange;
                    float dopplerValue = (float)doppler;
                    sat.Prn = (short)prn;
                    sat.IsNew = (valid != sat.IsValid || rangeValue != sat.Pseudorange ? DataReader.ReadInt(16608) : ((dopplerValue == sat.Doppler ? 1 : 0) == DataReader.ReadInt(16604) ? 1 : 0)) != 0;
                    sat.IsOutlier = (sat.IsNew ? DataReader.ReadInt(16616) : ((lockCount == sat.LockCount ? 1 : 0) == DataReader.ReadInt(16612) ? 1 : 0)) != 0;
                    sat.HasSlip = (DataReader.ReadInt(16620) != 0);
                    sat.HalfCycle = (DataReader.ReadInt(16624) != 0);
                    if (sat.IsValid != valid)
                    {
                        if (sat.Constellation == GnssSystem.Gps)
                        {
                            if (valid)
                            {
                                this.GpsCount = (short)(this.GpsCount + DataReader.ReadInt(16628));
                            }
                            else
                            {
                                this.GpsCount = (short)(this.GpsCount - DataReader.ReadInt(16632));
                            }
                        }
                        else if ((int)sat.Constellation == DataReader.ReadInt(16636))
                        {
                            if (valid)
                            {
                                this.GlonassCount = (short)(this.GlonassCount + DataReader.ReadInt(16640));
                            }
                            else
                            {
                                this.GlonassCount = (short)(this.GlonassCount - DataReader.ReadInt(16644));
                            }
                        }
                        else if ((int)sat.Constellation == DataReader.ReadInt(16648))
                        {
                            if (valid)
                            {
                                this.GalileoCount = (short)(this.GalileoCount + DataReader.ReadInt(16652));
                            }
                            else
                            {
                                this.GalileoCount = (short)(this.GalileoCount - DataReader.ReadInt(16656));
                            }
                        }
                        else if ((int)sat.Constellation == DataReader.ReadInt(16660))
                        {
                            if (valid)
                            {
                                this.SbasCount = (short)(this.SbasCount + DataReader.ReadInt(16664));
                            }
                            else
                            {
                                this.SbasCount = (short)(this.SbasCount - DataReader.ReadInt(16668));
                            }
                        }
                        else if ((int)sat.Constellation == DataReader.ReadInt(16672))
                        {
                            if (valid)
                            {
                                this.BeiDouCount = (short)(this.BeiDouCount + DataReader.ReadInt(16676));
                            }
                            else
                            {
                                this.BeiDouCount = (short)(this.BeiDouCount - DataReader.ReadInt(16680));
                            }
                        }
                    }
                    sat.IsValid = valid;
                    sat.Pseudorange = rangeValue;
                    sat.Doppler = dopplerValue;
                    sat.LockCount = (short)lockCount;
                }
            }
        }
    }

    public delegate void LogMessageHandler(string sMessage);

    public delegate void EpochHandler(short iEpoch);

    public delegate void VoidHandler();

    public delegate void ProgressHandler(int iProgress);

    public delegate void ResultHandler(bool bGood);

    public delegate void CompletionHandler();

    public delegate void AntennaHeightHandler(double dAntennaHeight);

    public delegate void Rtcm1023Handler(WaveformData rtcm1023);

    public delegate void StartHandler();

    public delegate void StopHandler();

    public delegate string NameProvider();

    public delegate void Rtcm1025Handler(ProjectInfo rtcm1025);

    public delegate void ReceiverHandler(string sReceiver);

    public delegate void ShutdownHandler();

    public delegate void QualityHandler(SentenceType quality);
}
