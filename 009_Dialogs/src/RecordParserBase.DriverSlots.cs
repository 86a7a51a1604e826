using System;
using System.Collections.Generic;

namespace Dialogs
{
    /// <summary>
    /// The members the drivers build on: the handlers of the link, the readings the NMEA channel
    /// passes on to History, the timed session, and the slots a driver fills for its receiver. A
    /// slot's default does nothing and reports nothing.
    /// </summary>
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// Fills Keywords, the status texts the drivers look up by index. The ids of those texts in
        /// the string table are not part of this source, so Keywords stays unset and the drivers
        /// show a status code as its number.
        /// </summary>
        private static void InitializeStrings()
        {
        }

        /// <summary>
        /// Bytes the link delivered outside a command's reply; they go to StateChanged.
        /// </summary>
        protected virtual void ProcessData(byte[] data, int count)
        {
            if (this.stateChanged != null)
            {
                this.stateChanged(data, count);
            }
        }

        /// <summary>
        /// Whether the bytes gathered for a command make up its whole reply. The default finds no
        /// end, so a command waits for the link's whole reply time.
        /// </summary>
        protected virtual bool ContainsTerminator(byte[] data, int count)
        {
            return false;
        }

        /// <summary>
        /// Called for every reply time of the link that passes without data.
        /// </summary>
        protected virtual void AdvanceState()
        {
        }

        public virtual bool TryGetInfo(out Point3 position, out bool valid, out ProfileFlags flags)
        {
            position = default(Point3);
            valid = false;
            flags = default(ProfileFlags);
            return false;
        }

        /// <summary>
        /// The timed session: Initialize names it with its start and time limit; ApplyState opens
        /// it and Reset2 closes it (IsReadable); ProcessAmount starts its run, WriteAmount keeps it
        /// running and ReportPending stops it (IsRunning).
        /// </summary>
        public virtual void Initialize(string name, DateTime start, short limit)
        {
            this.updatedAt = start;
            this.sortOrder = limit;
            this.IsArchived = false;
            this.IsDeleted = false;
        }

        public virtual string ReadValue()
        {
            return "";
        }

        public virtual void SetStatusCode(short code)
        {
        }

        public virtual void ApplyState(bool active, string name, out bool handled)
        {
            handled = false;
            this.IsArchived = true;
            this.CreatedAt = DateTime.Now;
        }

        public virtual void Reset2()
        {
            this.IsArchived = false;
        }

        public virtual bool ProcessAmount(string name, short limit, double value)
        {
            this.IsDeleted = true;
            this.updatedAt = DateTime.Now;
            this.sortOrder = limit;
            return true;
        }

        public virtual void WriteAmount(string name, double value)
        {
            this.IsDeleted = true;
        }

        public virtual void ReportPending()
        {
            this.IsDeleted = false;
        }

        public virtual bool IsReadable
        {
            get
            {
                return this.IsArchived;
            }
        }

        public virtual bool IsRunning
        {
            get
            {
                return this.IsDeleted;
            }
        }

        /// <summary>
        /// The receiver's memory: its total and its free bytes.
        /// </summary>
        public virtual bool TryParseRange(out long total, out long free)
        {
            total = 0;
            free = 0;
            return false;
        }

        public virtual bool DownloadFile(string command, string fileName, bool showErrors, ProgressHandler progress)
        {
            return false;
        }

        public virtual bool TryReadValues(out string databaseFileName, out double latitude, out double longitude, out double altitude, out double radius, out double topAltitude, out double bottomAltitude, out double stationLatitude, out double stationLongitude)
        {
            databaseFileName = "";
            latitude = longitude = altitude = radius = topAltitude = bottomAltitude = stationLatitude = stationLongitude = 0;
            return false;
        }

        public virtual bool ValidateColumn(string name, double latitude, double longitude, double altitude, double radius, double topAltitude, double bottomAltitude, double stationLatitude, double stationLongitude, out string text)
        {
            text = "";
            return false;
        }

        public virtual bool Iserror(out string text)
        {
            text = "";
            return false;
        }

        public virtual bool dlcFolderPath(out string content)
        {
            content = "";
            return false;
        }

        /// <summary>
        /// The sessions stored on the receiver, and the restore of one of them by its label.
        /// </summary>
        public virtual bool TryGetSessions(List<SessionInfo> sessions)
        {
            return false;
        }

        public virtual bool RestoreSession(string label)
        {
            return false;
        }

        /// <summary>
        /// What a driver reads of its receiver. Each default gives the field it is kept in, which a
        /// driver fills when it reads the receiver.
        /// </summary>
        public virtual string Title2 => this.Reference;

        public virtual string Subject => this.Location;

        public virtual double? Weight
        {
            get
            {
                return this.Rating;
            }
            set
            {
                this.Rating = value;
            }
        }

        public virtual bool? IsEnabled3 => this.IsFeatured;

        public virtual bool? IsVisible => this.IsVerified;

        public virtual bool? IsRequired2 => this.IsLocked;

        public virtual bool? IsActive2 => this.IsRequired;

        public virtual bool? IsActivated => this.IsCompleted;

        public virtual DateTime? ActivationDate => this.ExpiresAt;

        public virtual string Code2 => this.Url;

        public virtual string Label2 => this.Email;

        public virtual string Category2 => this.Phone;

        public virtual bool? IsPublished2
        {
            get
            {
                return this.IsPublished;
            }
            set
            {
                this.IsPublished = value;
            }
        }

        /// <summary>
        /// The fix mode of the receiver's correction source.
        /// </summary>
        public virtual FixMode Mode => FixMode.None;

        public event EventHandler ProgressChanged
        {
            add { this.Changed += value; }
            remove { this.Changed -= value; }
        }

        /// <summary>
        /// The readings the NMEA channel passes on, kept in History.
        /// </summary>
        protected void UpdateTime(DateTime time)
        {
            this.History.Timestamp = time;
        }

        /// <summary>
        /// A change of the fix quality is told to Validating.
        /// </summary>
        protected void UpdateQuality(SignalQuality quality, short level)
        {
            if (this.History.Quality != quality)
            {
                this.History.Quality = quality;
                if (this.validating != null)
                {
                    this.validating(quality);
                }
            }
            this.History.QualityLevel = level;
        }

        protected void UpdateFixCount(short count)
        {
            this.History.FixCount = count;
        }

        protected void UpdatePdop(float value)
        {
            this.History.Pdop = value;
        }

        protected void UpdateHdop(float value)
        {
            this.History.Hdop = value;
        }

        protected void UpdateVdop(float value)
        {
            this.History.Vdop = value;
        }

        protected void UpdateSeparation(float value)
        {
            this.History.Separation = value;
        }

        protected void UpdateRms(float rangeRms, float latitudeError, float longitudeError, float altitudeError)
        {
            this.History.RangeRms = rangeRms;
            this.History.LatitudeError = latitudeError;
            this.History.LongitudeError = longitudeError;
            this.History.AltitudeError = altitudeError;
        }

        protected void UpdateSatelliteCount(short count)
        {
            this.History.SatelliteCount = count;
        }

        protected void UpdateBaseId(string baseId)
        {
            this.History.BaseId = baseId;
        }

        protected void UpdateSignalLevel(int first, int second)
        {
            this.History.Width = first;
            this.History.Height = second;
        }

        protected void UpdateSatellite(PrecisionClass system, int id, bool used, double elevation, double azimuth, int signal)
        {
            this.History.UpdateSatellite(system, id, used, elevation, azimuth, signal);
        }

        protected void CompleteSatellites(PrecisionClass system)
        {
            this.History.CompleteSatellites(system);
        }

        protected void HandleFieldGrid(FieldGrid grid)
        {
            if (this.closed != null)
            {
                this.closed(grid);
            }
        }

        protected void HandleSensorRecord(SensorRecord record)
        {
            if (this.committing != null)
            {
                this.committing(record);
            }
        }

        /// <summary>
        /// One line of a caster's source table: a stream record ("STR", fields separated by ';')
        /// adds its mount point and the four fields after it to entries, in that order. Any other
        /// line is passed over.
        /// </summary>
        public static void ParseLine(List<NameBundle> entries, string line)
        {
            string[] fields = line.Trim().Split(';');
            if (fields.Length > 5 && fields[0] == "STR")
            {
                entries.Add(new NameBundle { Key = fields[1], First = fields[2], Middle = fields[3], Last = fields[4], Suffix = fields[5] });
            }
        }
    }
}
