/*
 * Navigator tracks a moving receiver. It keeps the latest fix and a bearing reference point,
 * passes device readings through to a DeviceConfig, and builds up a ChannelConfig history of
 * samples. Position updates enter through Advance, which adds the velocity offset, may toggle the
 * armed state via the ReadyCheck delegate, may recompute the bearing from the stored secondary
 * point, stores the primary point, raises Updated, and, while history is locked, hands the point
 * to AccumulateSample. Start sets the sample target and clears the history lists. Results are read
 * back through TryGetPosition, ReadSample and the Export methods, with PosXyz conversion delegated
 * to FixRequested handlers when any are attached.
 */
using System;
namespace Telemetry
{
	public class Navigator
	{
		/// <summary>
		/// Subtracted from every height returned by TryGetPosition and ReadSample; exposed through
		/// the Heading property, whose setter raises HeadingChanged.
		/// </summary>
		private double antennaHeight;
		private DateTime timestamp;
		/// <summary>
		/// Primary holds the latest point and Secondary the reference point used for bearing;
		/// Timeout holds the bearing and Interval the distance, set by Advance or UpdateFix.
		/// </summary>
		private ControlSettings fixState;
		private string name;
		private GeoPoint position;
		private int sensorCount;
		private int pageCount;
		private int errorCount;
		private DeviceConfig device;
		private GeoPoint velocity;
		/// <summary>
		/// Exposed as Bounds; its per-constellation counts feed the running minima in
		/// AccumulateSample, and its TotalCount feeds the window gate in EvaluateReadiness.
		/// </summary>
		private ObservationTracker tracker;
		/// <summary>
		/// Accumulation record: Priority counts accepted samples, Options holds the running
		/// coordinate sums, and Levels, Thresholds and Offsets hold per-sample latitude, longitude
		/// and height for the spreads in ExportSnapshot.
		/// </summary>
		private ChannelConfig history;
		/// <summary>
		/// Gate settings from ConfigureSource, with the sample target from Start; IsInverted
		/// doubles as the armed state (IsArmed) and IsEdgeTriggered as the landed flag (IsLanded).
		/// </summary>
		private ThresholdSettings thresholds;
		private bool autoGuidance;
		/// <summary>
		/// Chosen by AutoGuidance between IsBelowFloor and IsBelowCeiling; called only from
		/// EvaluateReadiness when IsClamped is set.
		/// </summary>
		private Navigator.ConditionCheck limitCheck;
		public event ShutdownHandler Updated;
		public event EpochHandler StateChanged;
		public event StartHandler TouchedDown;
		/// <summary>
		/// Bound to EvaluateReadiness in the constructor and invoked without a null test by
		/// CheckReady, so it must stay assigned.
		/// </summary>
		private event Navigator.ConditionCheck ReadyCheck;
		public event AntennaHeightHandler HeadingChanged;
		public event TryConvertPosition FixRequested;
		public Navigator(ControlOptions options)
		{
			this.antennaHeight = DataReader.ReadDouble(2184);
			// Starts at midnight of the local current day converted to UTC; AccumulateSample
			// stamps CreatedAt and UpdatedAt from this value, so callers update it per sample.
			this.timestamp = DateTime.Today.ToUniversalTime();
			this.fixState.Read();
			this.device = new DeviceConfig(options);
			this.history.Read();
			this.tracker = new ObservationTracker();
			this.thresholds.Read();
			this.name = "";
			this.position.Read();
			this.sensorCount = DataReader.ReadInt(2192);
			this.pageCount = DataReader.ReadInt(2196);
			this.errorCount = DataReader.ReadInt(2200);
			// A zero velocity makes the offset added in Advance a no-op until Velocity is set.
			this.velocity = default(GeoPoint);
			this.ReadyCheck = new Navigator.ConditionCheck(this.EvaluateReadiness);
			this.autoGuidance = DataReader.ReadInt(2204) != 0;
			// Matches the choice the AutoGuidance setter would make for the value just read.
			this.limitCheck = new Navigator.ConditionCheck(this.IsBelowFloor);
		}
		~Navigator()
		{
		}
		/// <summary>
		/// Re-reads fix, device, history and position state and reloads the counters, from offsets
		/// that differ from the constructor's. Thresholds, velocity, timestamp and antennaHeight
		/// keep their current values.
		/// </summary>
		public void Reset()
		{
			this.fixState.Read();
			this.device.Read();
			this.history.Read();
			this.name = "";
			this.position.Read();
			this.sensorCount = DataReader.ReadInt(1624);
			this.pageCount = DataReader.ReadInt(1628);
			this.errorCount = DataReader.ReadInt(1632);
			this.tracker.RefreshEntries();
		}
		public DateTime Timestamp
		{
			get
			{
				return this.timestamp;
			}
			set
			{
				this.timestamp = value;
			}
		}
		/// <summary>
		/// Status, Tier, Roll, Yaw, VelocityX, VelocityY and Phase pass straight through to device
		/// fields under other names (Roll is Attack, Yaw is Release, VelocityX is Hold, VelocityY
		/// is Decay, Phase is Channel). AccumulateSample reads these same device fields.
		/// </summary>
		public SentenceType Status
		{
			get
			{
				return this.device.Mode;
			}
			set
			{
				this.device.Mode = value;
			}
		}
		public short Tier
		{
			get
			{
				return this.device.Index;
			}
			set
			{
				this.device.Index = value;
			}
		}
		public float Roll
		{
			get
			{
				return this.device.Attack;
			}
			set
			{
				this.device.Attack = value;
			}
		}
		public float Yaw
		{
			get
			{
				return this.device.Release;
			}
			set
			{
				this.device.Release = value;
			}
		}
		public float VelocityX
		{
			get
			{
				return this.device.Hold;
			}
			set
			{
				this.device.Hold = value;
			}
		}
		public float VelocityY
		{
			get
			{
				return this.device.Decay;
			}
			set
			{
				this.device.Decay = value;
			}
		}
		public double GroundSpeed
		{
			get
			{
				// Magnitude of the (Hold, Decay) pair, with the squares summed in float before
				// Math.Sqrt; for example Hold 3 and Decay 4 give 5.
				double result = Math.Sqrt(this.device.Hold * this.device.Hold + this.device.Decay * this.device.Decay);
				return result;
			}
		}
		public short Phase
		{
			get
			{
				return this.device.Channel;
			}
			set
			{
				this.device.Channel = value;
			}
		}
		/// <summary>
		/// Returns in one call the same device values the Status, VelocityX, VelocityY, Phase and
		/// Tier getters give.
		/// </summary>
		public void ReadState(out SentenceType mode, out float velocityX, out float velocityY, out short phase, out short tier)
		{
			mode = this.device.Mode;
			velocityX = this.device.Hold;
			velocityY = this.device.Decay;
			phase = this.device.Channel;
			tier = this.device.Index;
		}
		/// <summary>
		/// MinX, MinY, MaxX and MaxY map to InputGain, OutputGain, LowCut and HighCut. IsBelowFloor
		/// compares LowCut and IsBelowCeiling compares HighCut.
		/// </summary>
		public float MinX
		{
			get
			{
				return this.device.InputGain;
			}
			set
			{
				this.device.InputGain = value;
			}
		}
		public float MinY
		{
			get
			{
				return this.device.OutputGain;
			}
			set
			{
				this.device.OutputGain = value;
			}
		}
		public float MaxX
		{
			get
			{
				return this.device.LowCut;
			}
			set
			{
				this.device.LowCut = value;
			}
		}
		public float MaxY
		{
			get
			{
				return this.device.HighCut;
			}
			set
			{
				this.device.HighCut = value;
			}
		}
		public bool AutoGuidance
		{
			get
			{
				return this.autoGuidance;
			}
			// Rebinds limitCheck every time, even when the value is unchanged: true selects
			// IsBelowCeiling (HighCut) and false selects IsBelowFloor (LowCut).
			set
			{
				this.autoGuidance = value;
				if (this.autoGuidance)
				{
					this.limitCheck = new Navigator.ConditionCheck(this.IsBelowCeiling);
				}
				else
				{
					this.limitCheck = new Navigator.ConditionCheck(this.IsBelowFloor);
				}
			}
		}
		/// <summary>
		/// The out parameters come in min-then-max order (minX, minY, maxX, maxY), unlike
		/// ExportSnapshot, which interleaves them.
		/// </summary>
		public void GetLimits(out float minX, out float minY, out float maxX, out float maxY)
		{
			minX = this.device.InputGain;
			minY = this.device.OutputGain;
			maxX = this.device.LowCut;
			maxY = this.device.HighCut;
		}
		/// <summary>
		/// Compares mode with five DataReader values in turn; the first match selects an index into
		/// SerialDeviceBase.SoundFiles, and any other mode falls to the last index. InitSoundFiles
		/// runs first on each call so the table is filled before indexing.
		/// </summary>
		public static string DescribeMode(SentenceType mode)
		{
			SerialDeviceBase.InitSoundFiles();
			string result;
			if ((int)mode == DataReader.ReadInt(1636))
			{
				result = SerialDeviceBase.SoundFiles[DataReader.ReadInt(1640)];
			}
			else
			{
				if ((int)mode == DataReader.ReadInt(1644))
				{
					result = SerialDeviceBase.SoundFiles[DataReader.ReadInt(1648)];
				}
				else
				{
					if ((int)mode == DataReader.ReadInt(1652))
					{
						result = SerialDeviceBase.SoundFiles[DataReader.ReadInt(1656)];
					}
					else
					{
						if ((int)mode == DataReader.ReadInt(1660))
						{
							result = SerialDeviceBase.SoundFiles[DataReader.ReadInt(1664)];
						}
						else
						{
							if ((int)mode == DataReader.ReadInt(1668))
							{
								result = SerialDeviceBase.SoundFiles[DataReader.ReadInt(1672)];
							}
							else
							{
								result = SerialDeviceBase.SoundFiles[DataReader.ReadInt(1676)];
							}
						}
					}
				}
			}
			return result;
		}
		public static string DescribePhase(short tier)
		{
			string result = "";
			// The tier is shifted by a base read from DataReader, so base+0 through base+10 pick
			// the eleven StringTable entries; any other value returns the empty string set above.
			switch (tier - DataReader.ReadInt(1680))
			{
			case 0:
				result = StringTable.GetString(2803);
				break;
			case 1:
				result = StringTable.GetString(2812);
				break;
			case 2:
				result = StringTable.GetString(2823);
				break;
			case 3:
				result = StringTable.GetString(2834);
				break;
			case 4:
				result = StringTable.GetString(2845);
				break;
			case 5:
				result = StringTable.GetString(2856);
				break;
			case 6:
				result = StringTable.GetString(2867);
				break;
			case 7:
				result = StringTable.GetString(2878);
				break;
			case 8:
				result = StringTable.GetString(2889);
				break;
			case 9:
				result = StringTable.GetString(2902);
				break;
			case 10:
				result = StringTable.GetString(2917);
				break;
			}
			return result;
		}
		/// <summary>
		/// Values land on the device only; they reach history when the sample target is hit or
		/// CopyToHistory runs, and ExportBounds reads those history copies.
		/// </summary>
		public void SetBounds(double startFrequency, double stopFrequency, double centerFrequency, double bandwidth, double sampleRate, double tolerance)
		{
			this.device.StartFrequency = startFrequency;
			this.device.StopFrequency = stopFrequency;
			this.device.CenterFrequency = centerFrequency;
			this.device.Bandwidth = bandwidth;
			this.device.SampleRate = sampleRate;
			this.device.Tolerance = tolerance;
		}
		public int SensorCount
		{
			get
			{
				return this.sensorCount;
			}
			set
			{
				this.sensorCount = value;
			}
		}
		public int PageCount
		{
			get
			{
				return this.pageCount;
			}
			set
			{
				this.pageCount = value;
			}
		}
		public int ErrorCount
		{
			get
			{
				return this.errorCount;
			}
			set
			{
				this.errorCount = value;
			}
		}
		/// <summary>
		/// The same Probe object EvaluateReadiness reads tilt from and the history finish step
		/// reads gravity from.
		/// </summary>
		public ControlOptions Surroundings
		{
			get
			{
				return this.device.Probe;
			}
		}
		public GeoPoint Position
		{
			get
			{
				return this.position;
			}
			set
			{
				this.position = value;
			}
		}
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		public ObservationTracker Bounds
		{
			get
			{
				return this.tracker;
			}
		}
		public GeoPoint Velocity
		{
			get
			{
				return this.velocity;
			}
			set
			{
				this.velocity = value;
			}
		}
		public void SetHasFix()
		{
			// Changes only the active flag, leaving the stored Primary point as it is;
			// TryGetPosition reports Primary whenever the flag is set.
			this.fixState.IsActive = DataReader.ReadInt(1684) != 0;
		}
		public void Advance(double latitude, double longitude, double height, ResultHandler onArmedChanged)
		{
			// The velocity offset is applied first, so the bearing test, the stored Primary point
			// and the accumulated sample all use the shifted coordinates.
			latitude += this.velocity.Latitude;
			longitude += this.velocity.Longitude;
			height += this.velocity.Height;
			if (this.thresholds.IsEnabled)
			{
				// The armed state changes only when readiness disagrees with it. The new value
				// comes from comparing the old one with a DataReader value, and the callback
				// argument is chosen by the new state.
				if (this.CheckReady() != this.thresholds.IsInverted)
				{
					this.thresholds.IsInverted = (this.thresholds.IsInverted ? 1 : 0) == DataReader.ReadInt(1688);
					if (onArmedChanged != null)
					{
						if (this.thresholds.IsInverted)
						{
							onArmedChanged(DataReader.ReadInt(1692) != 0);
						}
						else
						{
							onArmedChanged(DataReader.ReadInt(1696) != 0);
						}
					}
				}
			}
			else
			{
				// With thresholds disabled, the armed and landed flags are reassigned from
				// DataReader on every update.
				this.thresholds.IsInverted = DataReader.ReadInt(1700) != 0;
				this.thresholds.IsEdgeTriggered = DataReader.ReadInt(1704) != 0;
			}
			if (this.fixState.IsPolled)
			{
				double deltaLatitude = latitude - this.fixState.Secondary.Latitude;
				double deltaLongitude = longitude - this.fixState.Secondary.Longitude;
				// A cheap per-axis test against two DataReader thresholds comes first; only a
				// larger step computes the scaled distance.
				if (Math.Abs(deltaLatitude) >= DataReader.ReadDouble(1708) || Math.Abs(deltaLongitude) >= DataReader.ReadDouble(1716))
				{
					// The longitude delta is scaled by the cosine of the latitude sum divided by a
					// DataReader value, then joined with the latitude delta as a Euclidean length
					// and multiplied by a further factor before the threshold test.
					double scaledLongitude = deltaLongitude * Math.Cos((latitude + this.fixState.Secondary.Latitude) / DataReader.ReadDouble(1724));
					if (Math.Abs(Math.Sqrt(scaledLongitude * scaledLongitude + deltaLatitude * deltaLatitude) * DataReader.ReadDouble(1732)) >= DataReader.ReadDouble(1740))
					{
						this.fixState.IsRepeating = DataReader.ReadInt(1748) != 0;
						// Initial-bearing formula from Secondary to the new point. Secondary then
						// moves to that point, so it stays fixed through small moves and the
						// bearing refreshes only after a large enough step.
						this.fixState.Timeout = Math.Atan2(Math.Sin(deltaLongitude) * Math.Cos(latitude), Math.Cos(this.fixState.Secondary.Latitude) * Math.Sin(latitude) - Math.Sin(this.fixState.Secondary.Latitude) * Math.Cos(latitude) * Math.Cos(deltaLongitude));
						this.fixState.Secondary.Latitude = latitude;
						this.fixState.Secondary.Longitude = longitude;
					}
				}
			}
			this.fixState.IsActive = DataReader.ReadInt(1752) != 0;
			// Primary is stored before Updated is raised, so handlers see the new point; the
			// sample is accumulated only after the handlers return.
			this.fixState.Primary.Latitude = latitude;
			this.fixState.Primary.Longitude = longitude;
			this.fixState.Primary.Height = height;
			if (this.Updated != null)
			{
				this.Updated();
			}
			if (this.history.IsLocked)
			{
				this.AccumulateSample(this.fixState.Primary);
			}
		}
		public bool TryGetPosition(out GeoPoint point)
		{
			bool result;
			if (this.fixState.IsActive)
			{
				point.Latitude = this.fixState.Primary.Latitude;
				point.Longitude = this.fixState.Primary.Longitude;
				// Height is reported above the antenna: with a stored height of 12.0 and
				// antennaHeight 1.5, the caller gets 10.5.
				point.Height = this.fixState.Primary.Height - this.antennaHeight;
				result = DataReader.ReadInt(1756) != 0;
			}
			else
			{
				point.Latitude = DataReader.ReadDouble(1760);
				point.Longitude = DataReader.ReadDouble(1768);
				point.Height = DataReader.ReadDouble(1776);
				result = DataReader.ReadInt(1784) != 0;
			}
			return result;
		}
		public bool TryGetReading(out PosXyz reading)
		{
			// Conversion runs only when a handler is attached and a position was obtained;
			// otherwise, and also when TryGetPosition fails, the fallback values below are
			// returned.
			if (this.FixRequested != null)
			{
				GeoPoint point;
				if (this.TryGetPosition(out point))
				{
					return this.FixRequested(point, out reading);
				}
			}
			reading.X = DataReader.ReadDouble(1788);
			reading.Y = DataReader.ReadDouble(1796);
			reading.Z.IsNull = DataReader.ReadInt(1804) != 0;
			reading.Z.Value = DataReader.ReadDouble(1808);
			return DataReader.ReadInt(1816) != 0;
		}
		/// <summary>
		/// converted carries the handler's result, while the return value comes from DataReader in
		/// each branch and does not depend on converted.
		/// </summary>
		public bool TryGetPosition(out GeoPoint point, out bool converted, out PosXyz reading)
		{
			bool result;
			if (this.TryGetPosition(out point))
			{
				if (this.FixRequested != null)
				{
					converted = this.FixRequested(point, out reading);
				}
				else
				{
					reading.X = DataReader.ReadDouble(1820);
					reading.Y = DataReader.ReadDouble(1828);
					reading.Z.IsNull = DataReader.ReadInt(1836) != 0;
					reading.Z.Value = DataReader.ReadDouble(1840);
					converted = DataReader.ReadInt(1848) != 0;
				}
				result = DataReader.ReadInt(1852) != 0;
			}
			else
			{
				reading.X = DataReader.ReadDouble(1856);
				reading.Y = DataReader.ReadDouble(1864);
				reading.Z.IsNull = DataReader.ReadInt(1872) != 0;
				reading.Z.Value = DataReader.ReadDouble(1876);
				converted = DataReader.ReadInt(1884) != 0;
				result = DataReader.ReadInt(1888) != 0;
			}
			return result;
		}
		public bool HasFix
		{
			get
			{
				return this.fixState.IsActive;
			}
		}
		public double Bearing
		{
			get
			{
				return this.fixState.Timeout;
			}
		}
		public double Distance
		{
			get
			{
				double result;
				// IsDebounced is set from hasDistance in UpdateFix; until then a DataReader
				// default is returned instead of Interval.
				if (this.fixState.IsDebounced)
				{
					result = this.fixState.Interval;
				}
				else
				{
					result = DataReader.ReadDouble(1892);
				}
				return result;
			}
		}
		public void UpdateFix(bool hasBearing, double bearing, bool hasDistance, double distance)
		{
			// All three conditions must hold to store the bearing and distance. Otherwise only
			// IsPolled changes and the previous Timeout and Interval stay; for example, with both
			// flags true but a distance below the minimum, only IsPolled is rewritten.
			if (hasBearing && hasDistance && distance >= DataReader.ReadDouble(1900))
			{
				this.fixState.IsPolled = DataReader.ReadInt(1908) != 0;
				this.fixState.IsRepeating = hasBearing;
				this.fixState.Timeout = bearing;
				this.fixState.IsDebounced = hasDistance;
				this.fixState.Interval = distance;
				return;
			}
			this.fixState.IsPolled = DataReader.ReadInt(1912) != 0;
		}
		/// <summary>
		/// Maps requireMode to IsLatched, useSpeedLimits to IsAveraged, useClamp to IsClamped and
		/// useMinimumCount to IsSmoothed, which are the gates EvaluateReadiness tests.
		/// </summary>
		public void ConfigureSource(bool useSpeedLimits, float lowerBound, float upperBound, bool useClamp, float hysteresis, bool useMinimumCount, int window, bool checkRising, ReadStatus status, float margin, bool requireMode)
		{
			this.thresholds.IsEnabled = DataReader.ReadInt(1916) != 0;
			this.thresholds.IsLatched = requireMode;
			this.thresholds.IsAveraged = useSpeedLimits;
			this.thresholds.LowerBound = lowerBound;
			this.thresholds.UpperBound = upperBound;
			this.thresholds.IsClamped = useClamp;
			this.thresholds.Hysteresis = hysteresis;
			this.thresholds.IsSmoothed = useMinimumCount;
			this.thresholds.Window = window;
			// When status matches this DataReader value, the method returns early, so checkRising
			// is ignored and Margin keeps its earlier value.
			if ((int)status == DataReader.ReadInt(1920))
			{
				this.thresholds.IsRising = DataReader.ReadInt(1924) != 0;
				return;
			}
			this.thresholds.IsRising = checkRising;
			this.thresholds.Margin = margin;
		}
		/// <summary>
		/// Rewrites only the gate flags from DataReader; bounds, hysteresis, window and margin keep
		/// their values for a later ConfigureSource.
		/// </summary>
		public void ResetFlags()
		{
			this.thresholds.IsEnabled = DataReader.ReadInt(1928) != 0;
			this.thresholds.IsLatched = DataReader.ReadInt(1932) != 0;
			this.thresholds.IsAveraged = DataReader.ReadInt(1936) != 0;
			this.thresholds.IsRising = DataReader.ReadInt(1940) != 0;
			this.thresholds.IsClamped = DataReader.ReadInt(1944) != 0;
			this.thresholds.IsSmoothed = DataReader.ReadInt(1948) != 0;
		}
		public double Heading
		{
			get
			{
				return this.antennaHeight;
			}
			set
			{
				// HeadingChanged fires only on an actual change of value, after the field is
				// updated.
				if (this.antennaHeight != value)
				{
					this.antennaHeight = value;
					if (this.HeadingChanged != null)
					{
						this.HeadingChanged(this.antennaHeight);
					}
				}
			}
		}
		/// <summary>
		/// Begins a new accumulation run. The target count goes into thresholds.Count, the
		/// timestamps are built from DataReader tick values, and the per-sample lists are cleared
		/// for the standard deviations in ExportSnapshot.
		/// </summary>
		public void Start(int count)
		{
			this.history.CreatedAt = new DateTime(DataReader.ReadInt(1952));
			this.history.UpdatedAt = new DateTime(DataReader.ReadInt(1956));
			this.history.IsLocked = DataReader.ReadInt(1960) != 0;
			this.history.IsMuted = DataReader.ReadInt(1964) != 0;
			this.thresholds.Count = count;
			this.history.Priority = (short)DataReader.ReadInt(1968);
			this.history.Options.Read();
			this.history.Slot = (short)DataReader.ReadInt(1972);
			this.history.Group = (short)DataReader.ReadInt(1976);
			this.history.Port = (short)DataReader.ReadInt(1980);
			this.history.Lane = (short)DataReader.ReadInt(1984);
			this.history.Order = (short)DataReader.ReadInt(1988);
			this.history.Hold = DataReader.ReadFloat(1992);
			this.history.Decay = DataReader.ReadFloat(1996);
			this.history.Mode = (SentenceType)DataReader.ReadInt(2000);
			this.history.InputGain = DataReader.ReadFloat(2004);
			this.history.OutputGain = DataReader.ReadFloat(2008);
			this.history.LowCut = DataReader.ReadFloat(2012);
			this.history.HighCut = DataReader.ReadFloat(2016);
			this.history.Levels.Clear();
			this.history.Thresholds.Clear();
			this.history.Offsets.Clear();
		}
		/// <summary>
		/// Advance feeds AccumulateSample only while IsLocked is set; both this and DisableHistory
		/// assign it from DataReader.
		/// </summary>
		public void EnableHistory()
		{
			this.history.IsLocked = DataReader.ReadInt(2020) != 0;
		}
		public void DisableHistory()
		{
			this.history.IsLocked = DataReader.ReadInt(2024) != 0;
		}
		public bool IsHistoryEnabled
		{
			get
			{
				return this.history.IsLocked;
			}
		}
		/// <summary>
		/// Incremented by AccumulateSample for each accepted sample and used as the divisor in
		/// ReadSample.
		/// </summary>
		public short SampleCount
		{
			get
			{
				return this.history.Priority;
			}
			set
			{
				this.history.Priority = value;
			}
		}
		/// <summary>
		/// Set from Probe.GetGravity only when the target count is reached or CopyToHistory runs.
		/// </summary>
		public float Gravity
		{
			get
			{
				return this.history.Ratio;
			}
		}
		public bool IsArmed
		{
			get
			{
				return this.thresholds.IsInverted;
			}
		}
		public bool IsLanded
		{
			get
			{
				return this.thresholds.IsEdgeTriggered;
			}
		}
		public bool CheckReady()
		{
			return this.ReadyCheck();
		}
		public bool IsBelowFloor()
		{
			// True when the comparison of LowCut above Hysteresis, as 1 or 0, equals a DataReader
			// value; IsBelowCeiling does the same with HighCut.
			return (!(this.device.LowCut <= this.thresholds.Hysteresis) ? 1 : 0) == DataReader.ReadInt(2028);
		}
		public bool IsBelowCeiling()
		{
			return (!(this.device.HighCut <= this.thresholds.Hysteresis) ? 1 : 0) == DataReader.ReadInt(2032);
		}
		/// <summary>
		/// Starts from a DataReader default and reassigns the landed flag on every call. Gates then
		/// run in order (mode match, speed bounds, limitCheck, window, tilt), and each is skipped
		/// once the result is false.
		/// </summary>
		private bool EvaluateReadiness()
		{
			bool result = DataReader.ReadInt(2036) != 0;
			this.thresholds.IsEdgeTriggered = DataReader.ReadInt(2040) != 0;
			if (this.thresholds.IsLatched)
			{
				result = (int)this.device.Mode == DataReader.ReadInt(2044);
			}
			if (result)
			{
				if (this.thresholds.IsAveraged)
				{
					// With Hold above LowerBound, the result is a DataReader value; otherwise it
					// depends on Decay against UpperBound.
					if (!(this.device.Hold <= this.thresholds.LowerBound))
					{
						result = DataReader.ReadInt(2052) != 0;
					}
					else
					{
						result = (!(this.device.Decay <= this.thresholds.UpperBound) ? 1 : 0) == DataReader.ReadInt(2048);
					}
				}
				if (result && this.thresholds.IsClamped)
				{
					result = this.limitCheck();
				}
				if (result && this.thresholds.IsSmoothed)
				{
					result = (this.Bounds.TotalCount < this.thresholds.Window ? 1 : 0) == DataReader.ReadInt(2056);
				}
				// The tilt gate never changes the result; it only sets the landed flag when either
				// tilt axis exceeds Margin, or when the probe reports no tilt.
				if (result && this.thresholds.IsRising)
				{
					if (this.device.Probe.HasTilt)
					{
						if (Math.Abs(this.device.Probe.TiltX) > this.thresholds.Margin || Math.Abs(this.device.Probe.TiltY) > this.thresholds.Margin)
						{
							this.thresholds.IsEdgeTriggered = DataReader.ReadInt(2060) != 0;
						}
					}
					else
					{
						this.thresholds.IsEdgeTriggered = DataReader.ReadInt(2064) != 0;
					}
				}
			}
			return result;
		}
		public short GetPhase()
		{
			return this.device.Channel;
		}
		private void AccumulateSample(GeoPoint sample)
		{
			// Samples are ignored once Priority reaches Count, while disarmed, or while the landed
			// flag is set.
			if (!this.history.IsMuted && this.history.Priority < this.thresholds.Count && this.IsArmed && !this.thresholds.IsEdgeTriggered)
			{
				// IsMuted is assigned at the start and again at the end, so handlers raised in
				// between see the start value, which the entry test checks.
				this.history.IsMuted = DataReader.ReadInt(2068) != 0;
				// The count grows by a DataReader step, and the sums in Options feed the averages
				// in ReadSample.
				this.history.Priority = (short)(this.history.Priority + DataReader.ReadInt(2072));
				this.history.Levels.Add(sample.Latitude);
				this.history.Thresholds.Add(sample.Longitude);
				this.history.Offsets.Add(sample.Height);
				this.history.Options.Latitude = this.history.Options.Latitude + sample.Latitude;
				this.history.Options.Longitude = this.history.Options.Longitude + sample.Longitude;
				this.history.Options.Height = this.history.Options.Height + sample.Height;
				this.history.Mode = this.device.Mode;
				// Each field takes the sample value outright when Priority equals a DataReader
				// value; otherwise it keeps a running minimum of counts. For example, with Slot 7,
				// a GpsCount of 5 lowers it to 5, while 9 leaves it at 7.
				if (this.history.Priority == DataReader.ReadInt(2076) || this.Bounds.GpsCount < this.history.Slot)
				{
					this.history.Slot = this.Bounds.GpsCount;
				}
				if (this.history.Priority == DataReader.ReadInt(2080) || this.Bounds.GlonassCount < this.history.Group)
				{
					this.history.Group = this.Bounds.GlonassCount;
				}
				if (this.history.Priority == DataReader.ReadInt(2084) || this.Bounds.SbasCount < this.history.Port)
				{
					this.history.Port = this.Bounds.SbasCount;
				}
				if (this.history.Priority == DataReader.ReadInt(2088) || this.Bounds.GalileoCount < this.history.Lane)
				{
					this.history.Lane = this.Bounds.GalileoCount;
				}
				if (this.history.Priority == DataReader.ReadInt(2092) || this.Bounds.BeiDouCount < this.history.Order)
				{
					this.history.Order = this.Bounds.BeiDouCount;
				}
				// Hold, Decay, Attack and Release keep running maxima under the same take-outright
				// rule as the counts above.
				if (this.history.Priority == DataReader.ReadInt(2096) || this.device.Hold > this.history.Hold)
				{
					this.history.Hold = this.device.Hold;
				}
				if (this.history.Priority == DataReader.ReadInt(2100) || this.device.Decay > this.history.Decay)
				{
					this.history.Decay = this.device.Decay;
				}
				if (this.history.Priority == DataReader.ReadInt(2104) || this.device.Attack > this.history.Attack)
				{
					this.history.Attack = this.device.Attack;
				}
				if (this.history.Priority == DataReader.ReadInt(2108) || this.device.Release > this.history.Release)
				{
					this.history.Release = this.device.Release;
				}
				// The limits are overwritten on every sample, so history keeps the latest values,
				// not extremes.
				this.history.InputGain = this.device.InputGain;
				this.history.LowCut = this.device.LowCut;
				this.history.OutputGain = this.device.OutputGain;
				this.history.HighCut = this.device.HighCut;
				// Zero ticks marks an unset start time; Start assigns it from DataReader, so the
				// first sample stamps it only when that value is zero.
				if (this.history.CreatedAt.Ticks == 0L)
				{
					this.history.CreatedAt = this.Timestamp;
				}
				this.history.UpdatedAt = this.Timestamp;
				if (this.StateChanged != null)
				{
					this.StateChanged(this.history.Priority);
				}
				// The test is equality, so only an exact hit on the target runs the finish step
				// that CopyToHistory also performs.
				if (this.history.Priority == this.thresholds.Count)
				{
					this.history.StartFrequency = this.device.StartFrequency;
					this.history.StopFrequency = this.device.StopFrequency;
					this.history.CenterFrequency = this.device.CenterFrequency;
					this.history.Bandwidth = this.device.Bandwidth;
					this.history.SampleRate = this.device.SampleRate;
					this.history.Tolerance = this.device.Tolerance;
					this.history.Ratio = this.device.Probe.GetGravity();
					this.EnableHistory();
					if (this.TouchedDown != null)
					{
						this.TouchedDown();
					}
				}
				this.history.IsMuted = DataReader.ReadInt(2112) != 0;
			}
		}
		/// <summary>
		/// Runs on demand the same finish step AccumulateSample runs when the count reaches its
		/// target, including raising TouchedDown.
		/// </summary>
		public void CopyToHistory()
		{
			this.history.StartFrequency = this.device.StartFrequency;
			this.history.StopFrequency = this.device.StopFrequency;
			this.history.CenterFrequency = this.device.CenterFrequency;
			this.history.Bandwidth = this.device.Bandwidth;
			this.history.SampleRate = this.device.SampleRate;
			this.history.Tolerance = this.device.Tolerance;
			this.history.Ratio = this.device.Probe.GetGravity();
			this.EnableHistory();
			if (this.TouchedDown != null)
			{
				this.TouchedDown();
			}
		}
		public int ReadSample(out GeoPoint average, out bool converted, out PosXyz reading)
		{
			int result;
			// Conversion is attempted only when the averaged count exceeds a DataReader threshold;
			// below it, every output is zeroed and a DataReader count is returned.
			if (this.ReadSample(out average) > DataReader.ReadInt(2116))
			{
				if (this.FixRequested != null)
				{
					converted = this.FixRequested(average, out reading);
				}
				else
				{
					reading.X = DataReader.ReadDouble(2120);
					reading.Y = DataReader.ReadDouble(2128);
					reading.Z.IsNull = DataReader.ReadInt(2136) != 0;
					reading.Z.Value = DataReader.ReadDouble(2140);
					converted = DataReader.ReadInt(2148) != 0;
				}
				result = this.history.Priority;
			}
			else
			{
				average = default(GeoPoint);
				reading = default(PosXyz);
				converted = DataReader.ReadInt(2152) != 0;
				result = DataReader.ReadInt(2156);
			}
			return result;
		}
		public int ReadSample(out GeoPoint average)
		{
			int result;
			// Averages the running sums over Priority; for example, a latitude sum of 150.0 over 3
			// samples gives 50.0, and a height sum of 30.0 with antennaHeight 1.5 gives 8.5.
			if (this.history.Priority > DataReader.ReadInt(2160))
			{
				average.Latitude = this.history.Options.Latitude / this.history.Priority;
				average.Longitude = this.history.Options.Longitude / this.history.Priority;
				average.Height = this.history.Options.Height / this.history.Priority - this.antennaHeight;
				result = this.history.Priority;
			}
			else
			{
				average = default(GeoPoint);
				result = DataReader.ReadInt(2164);
			}
			return result;
		}
		public void ExportSnapshot(out int count, out SentenceType mode, out short gpsCount, out short glonassCount, out short sbasCount, out short beiDouCount, out float velocityX, out float velocityY, out float roll, out float yaw, out double horizontalSpread, out double heightSpread, out float minX, out float maxX, out float minY, out float maxY, out DateTime firstTime, out DateTime lastTime)
		{
			count = this.history.Priority;
			mode = this.history.Mode;
			gpsCount = this.history.Slot;
			glonassCount = this.history.Group;
			sbasCount = this.history.Port;
			beiDouCount = this.history.Order;
			velocityX = this.history.Hold;
			velocityY = this.history.Decay;
			roll = this.history.Attack;
			yaw = this.history.Release;
			// Each axis spread is the standard deviation of its sample list times a DataReader
			// factor, and the horizontal value is their Euclidean sum; spreads of 3 and 4 give 5.
			// The height spread is left unscaled.
			double longitudeSpread = ListMath.StandardDeviation(this.history.Thresholds) * DataReader.ReadDouble(2168);
			double latitudeSpread = ListMath.StandardDeviation(this.history.Levels) * DataReader.ReadDouble(2176);
			horizontalSpread = Math.Sqrt(longitudeSpread * longitudeSpread + latitudeSpread * latitudeSpread);
			heightSpread = ListMath.StandardDeviation(this.history.Offsets);
			minX = this.history.InputGain;
			maxX = this.history.LowCut;
			minY = this.history.OutputGain;
			maxY = this.history.HighCut;
			firstTime = this.history.CreatedAt;
			lastTime = this.history.UpdatedAt;
		}
		/// <summary>
		/// Returns the copies taken at the finish step, not the current device values set by
		/// SetBounds.
		/// </summary>
		public void ExportBounds(out double startFrequency, out double stopFrequency, out double centerFrequency, out double bandwidth, out double sampleRate, out double tolerance)
		{
			startFrequency = this.history.StartFrequency;
			stopFrequency = this.history.StopFrequency;
			centerFrequency = this.history.CenterFrequency;
			bandwidth = this.history.Bandwidth;
			sampleRate = this.history.SampleRate;
			tolerance = this.history.Tolerance;
		}
		/// <summary>
		/// Signature shared by limitCheck and ReadyCheck, so either can be bound to any
		/// parameterless bool method of this class.
		/// </summary>
		private delegate bool ConditionCheck();
	}
}
