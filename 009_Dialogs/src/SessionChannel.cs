using System;
using System.Windows.Forms;
using Telemetry;

namespace Dialogs
{
    /// <summary>
    /// Feeds received bytes to an NMEA parser and forwards each parsed reading to the matching
    /// update in the base class.
    /// </summary>
    public class SessionChannel : RecordParserBase
    {
        /// <summary>
        /// Every parser event is subscribed once here, for the lifetime of the channel.
        /// </summary>
        public SessionChannel(bool retry)
        {
            autoRetry = retry;
            isReady = ValueTable.GetInt32(19976) != 0;
            state = (byte)ValueTable.GetInt32(19980);
            protocol = new NmeaParser();
            protocol.DilutionOfPrecision += OnDop;
            protocol.NoData += OnInvalidFix;
            protocol.FixReceived += OnFixDetail;
            protocol.Position3D += SetCoordinates;
            protocol.SatellitesUsed += OnSatelliteCount;
            protocol.ModeIndicator += OnBaseId;
            protocol.ErrorStatistics += OnRms;
            protocol.SatellitesInView += OnSatelliteView;
            protocol.LevelPair += SetSize;
            protocol.RawSentence += OnSentence;
        }

        public override void ReleasePort(bool force)
        {
            isReady = ValueTable.GetInt32(19712) != 0;
            state = (byte)ValueTable.GetInt32(19716);

            base.ReleasePort(force);
        }

        protected override void ApplyChanges(ItemInfo info)
        {
            IsDirty = ValueTable.GetInt32(19720) != 0;
            IsValid2 = ValueTable.GetInt32(19724) != 0;
            IsReadOnly = ValueTable.GetInt32(19728) != 0;
            isReady = ValueTable.GetInt32(19732) != 0;
            IsSelected = ValueTable.GetInt32(19736) != 0;
            // The result of opening the port decides between notifying success and resetting the
            // state.
            IsLoaded = OpenPort(info);

            // Chooses the parser's sentence mode from the log's last event type before any data
            // arrives.
            protocol.ParseAllSentences = (int)LastEventType == ValueTable.GetInt32(19740);

            if (IsLoaded)
            {
                IsDirty = ValueTable.GetInt32(19744) != 0;
                NotifyDataReceived(StringTable.Get(15942));

                // Options are applied straight away only when automatic retry was requested at
                // construction.
                if (autoRetry)
                {
                    ApplyOptions(Options);
                }
            }
            else
            {
                NotifyStatusChanged();
                ResetState();
            }

            // Runs on both the success and the failure path.
            InitializeState();

            IsValid2 = ValueTable.GetInt32(19748) != 0;
        }

        /// <summary>
        /// The base close runs first, then Pause ends any logging still in progress.
        /// </summary>
        public override void ClosePort(bool force)
        {
            base.ClosePort(force);

            Pause();
        }

        public override void ApplyOptions(LogOptions options)
        {
            base.ApplyOptions(options);

            // Logging begins only when IsDirty is set and it is not already running; IsReadOnly
            // marks that it has begun, so a repeated call does not call Log.Begin again.
            if (IsDirty)
            {
                if (!IsReadOnly)
                {
                    isReady = ValueTable.GetInt32(19752) != 0;
                    IsReadOnly = ValueTable.GetInt32(19756) != 0;

                    Log.Begin();
                }
            }
        }

        public override void Pause()
        {
            // Log.End is called only if a matching Log.Begin took effect, which keeps the two
            // calls paired.
            if (IsReadOnly)
            {
                IsReadOnly = ValueTable.GetInt32(19760) != 0;

                Log.End();

                if (IsDirty)
                {
                    isReady = ValueTable.GetInt32(19764) != 0;
                }
            }

            base.Pause();
        }

        /// <summary>
        /// Incoming bytes reach the parser and the base class only while logging is active;
        /// otherwise they are dropped, but the state is still updated.
        /// </summary>
        protected override void ProcessData(byte[] data, int count)
        {
            if (state == ValueTable.GetInt32(19768))
            {
                state = (byte)ValueTable.GetInt32(19772);

                NotifyDataReceived(StringTable.Get(15951));
            }

            if (IsReadOnly)
            {
                string text = NumberParser.ToText(data);

                // The converted text may be longer than the number of bytes actually received, so
                // it is cut to count characters to leave out stale buffer contents.
                if (text.Length > count)
                {
                    text = text.Substring(ValueTable.GetInt32(19776), count);
                }

                // The log's last event type decides whether the text is parsed line by line or as
                // a continuous stream.
                if ((int)LastEventType == ValueTable.GetInt32(19780))
                {
                    protocol.ParseSentencesByMarker(text);
                }
                else
                {
                    protocol.ParseDelimitedSentences(text);
                }

                base.ProcessData(data, count);
            }

            state = (byte)ValueTable.GetInt32(19784);
        }
        
        protected override void AdvanceState()
        {
            if (state == 0)
            {
                state = (byte)ValueTable.GetInt32(19788);
            }
            else if (state == ValueTable.GetInt32(19792))
            {
                state = (byte)ValueTable.GetInt32(19796);

                NotifyOpened();
            }

            isReady = ValueTable.GetInt32(19800) != 0;
        }

        public virtual void OnMessage(string message)
        {
        }

        /// <summary>
        /// A satellite view message carries up to four satellites; a slot is used only when its id
        /// passes the threshold check, so empty slots are skipped. Elevation and azimuth are
        /// rescaled by a constant ratio before being stored.
        /// </summary>
        private void OnSatelliteView(PrecisionClass system, int firstId, double firstElevation, double firstAzimuth, int firstSignal, int secondId, double secondElevation, double secondAzimuth, int secondSignal, int thirdId, double thirdElevation, double thirdAzimuth, int thirdSignal, int fourthId, double fourthElevation, double fourthAzimuth, int fourthSignal, bool isFirstMessage, bool isLastMessage)
        {
            if (firstId > ValueTable.GetInt32(19804))
            {
                UpdateSatellite(system, firstId, (firstSignal > ValueTable.GetInt32(19808)), firstElevation * ValueTable.GetDouble(19812) / ValueTable.GetDouble(19820), firstAzimuth * ValueTable.GetDouble(19828) / ValueTable.GetDouble(19836), firstSignal);
            }

            if (secondId > ValueTable.GetInt32(19844))
            {
                UpdateSatellite(system, secondId, (secondSignal > ValueTable.GetInt32(19848)), secondElevation * ValueTable.GetDouble(19852) / ValueTable.GetDouble(19860), secondAzimuth * ValueTable.GetDouble(19868) / ValueTable.GetDouble(19876), secondSignal);
            }

            if (thirdId > ValueTable.GetInt32(19884))
            {
                UpdateSatellite(system, thirdId, (thirdSignal > ValueTable.GetInt32(19888)), thirdElevation * ValueTable.GetDouble(19892) / ValueTable.GetDouble(19900), thirdAzimuth * ValueTable.GetDouble(19908) / ValueTable.GetDouble(19916), thirdSignal);
            }

            if (fourthId > ValueTable.GetInt32(19924))
            {
                UpdateSatellite(system, fourthId, (fourthSignal > ValueTable.GetInt32(19928)), fourthElevation * ValueTable.GetDouble(19932) / ValueTable.GetDouble(19940), fourthAzimuth * ValueTable.GetDouble(19948) / ValueTable.GetDouble(19956), fourthSignal);
            }

            // The satellite list for a system is finalised only after the last message of the
            // sequence, so partial sequences never complete it.
            if (isLastMessage)
            {
                CompleteSatellites(system);
            }
        }

        private void OnRms(float rangeRms, float latitudeError, float longitudeError, float altitudeError)
        {
            UpdateRms(rangeRms, latitudeError, longitudeError, altitudeError);
        }

        protected virtual void SetCoordinates(double latitude, double longitude, double altitude)
        {
            CheckPosition(latitude, longitude, altitude);
        }

        private void OnSatelliteCount(short count)
        {
            UpdateSatelliteCount(count);
        }

        private void OnBaseId(string baseId)
        {
            UpdateBaseId(baseId);
        }

        private void OnInvalidFix()
        {
            ClearPosition();
        }

        private void OnFixDetail(SignalQuality quality, short value, System.DateTime time)
        {
            UpdateTime(time);
            // The quality value reported by the parser is passed on with a constant, not with the
            // value received alongside it.
            UpdateQuality(quality, (short)ValueTable.GetInt32(19964));
            UpdateFixCount(value);
        }

        private void OnDop(float pdop, float hdop, float vdop, bool hasSeparation, float separation)
        {
            UpdatePdop(pdop);
            UpdateHdop(hdop);
            UpdateVdop(vdop);

            // Geoid separation is optional in the message, so the previous value is kept when it
            // is absent.
            if (hasSeparation)
            {
                UpdateSeparation(separation);
            }
        }

        public virtual void SetSize(int width, int height)
        {
            UpdateSignalLevel(width, height);
        }

        private void OnSentence(string message)
        {
            RaiseStatus(message);
        }

        public override bool TryGetInfo(out Point3 position, out bool valid, out ProfileFlags flags)
        {
            return Channel.TryRead(out position, out valid, out flags);
        }

        /// <summary>
        /// For one particular log event type this reports a fixed value; in every other case it
        /// defers to the base class.
        /// </summary>
        public override bool IsRunning
        {
            get
            {
                if (Log != null)
                {
                    if ((int)LastEventType == ValueTable.GetInt32(19968))
                    {
                        return ValueTable.GetInt32(19972) != 0;
                    }
                }

                return base.IsRunning;
            }
        }

        protected NmeaParser protocol;
        protected bool isReady;
        protected byte state;
        protected bool autoRetry;
    }
}
