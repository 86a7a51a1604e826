/*
 * Exposes the application's saved preferences as typed properties on top of
 * Configuration.XmlSettings, which receives the file name, folder and autoLoad flag unchanged from
 * the constructor. Each public property forwards to a private getter and setter pair. Each pair
 * calls the base GetInt, GetString or GetBool and SetInt, SetString or SetBool with a key name
 * fetched from StringTable by index. Getters also pass a default, taken from ValueTable or
 * StringTable. Nothing is cached here, so every read asks the base class again and every
 * assignment goes straight to it.
 */
namespace Dialogs
{

    /// <summary>
    /// Settings for the application.
    /// </summary>
    public class AppSettings : Configuration.XmlSettings
    {

        #region Public Constants

        /// <summary>
        /// Name of the settings file
        /// </summary>
        public const string SettingsFileName = "Settings.xml";

        #endregion


        #region Private Constants

        private const string LastConnectionKey = "LastConnection";
        private const string LastComUsedKey = "LastCOMUsed";
        private const string LastBtAddressUsedKey = "LastBTAddressUsed";
        private const string LastPathUsedKey = "LastPathUsed";
        private const string LastReceiverModelKey = "LastReceiverModel";
        private const string ViewConsoleKey = "ViewConsole";
        private const string LogDataPanelAutoscrollKey = "LogDataPanelAutoscroll";
        private const string LanguageKey = "Language";
        private const string AutoConnectKey = "AutoConnect";
        private const string LogDataPanelHeightKey = "LogDataPanelHeight";
        private const string UnitsDistanceKey = "UnitsDistance";
        private const string DigitsDistanceKey = "DigitsDistance";
        private const string DigitsHeightKey = "DigitsHeight";
        private const string DigitsLatLongKey = "DigitsLatLong";
        private const string FormatLatLongKey = "FormatLatLong";
        private const string NmeaPortKey = "NMEAPort";
        private const string NmeaBaudRateKey = "NMEABaudRate";
        private const string NmeaGgaKey = "NMEAGGA";
        private const string NmeaGllKey = "NMEAGLL";
        private const string NmeaGsaKey = "NMEAGSA";
        private const string NmeaGsvKey = "NMEAGSV";
        private const string NmeaRmcKey = "NMEARMC";
        private const string NmeaGstKey = "NMEAGST";
        private const string NmeaZdaKey = "NMEAZDA";
        private const string NmeaVtgKey = "NMEAVTG";

        #endregion


        #region Constructors

        /// <summary>
        /// Initialise a new settings instance
        /// </summary>
        public AppSettings(string fileName, string folderPath = "",
                        bool autoLoad = true)
            : base(fileName, folderPath, autoLoad)
        { }

        #endregion


        #region Specific Properties and Methods

        // -- LastConnection
        private ConnectionType GetLastConnection() => (ConnectionType)GetInt(StringTable.Get(5623), ValueTable.Get(10708));
        /// <summary>
        /// Stores the enum as its underlying int under the same StringTable index (5623) the getter
        /// reads, so both indexes must stay equal for a value to round-trip. The getter's cast does
        /// not validate, so a stored 7 with no matching ConnectionType member comes back as the
        /// unnamed value 7.
        /// </summary>
        private void SetLastConnection(ConnectionType value) => SetInt(StringTable.Get(5623), (int)value);

        /// <summary>
        /// Typed view over the int stored for the last connection; each get re-reads through GetInt
        /// and each set writes through SetInt.
        /// </summary>
        public ConnectionType LastConnection
        {
            get => GetLastConnection();
            set => SetLastConnection(value);
        }

        // -- LastCOMUsed
        private string GetLastComUsed() => GetString(StringTable.Get(5652), "");
        /// <summary>
        /// Shares index 5652 with the getter, which passes an empty string as its default to
        /// GetString.
        /// </summary>
        private void SetLastComUsed(string value) => SetString(StringTable.Get(5652), value);

        /// <summary>
        /// Plain string setting; whatever string is assigned is handed to SetString unchanged.
        /// </summary>
        public string LastComUsed
        {
            get => GetLastComUsed();
            set => SetLastComUsed(value);
        }

        // -- LastBTAddressUsed
        private string GetLastBtAddressUsed() => GetString(StringTable.Get(5675), "");
        /// <summary>
        /// Reads and writes both use index 5675, with an empty string as the getter's default.
        /// </summary>
        private void SetLastBtAddressUsed(string value) => SetString(StringTable.Get(5675), value);

        public string LastBtAddressUsed
        {
            get => GetLastBtAddressUsed();
            set => SetLastBtAddressUsed(value);
        }

        // -- LastPathUsed
        private string GetLastPath() => GetString(StringTable.Get(5710), "");

        /// <summary>
        /// Index 5710 must match the one in GetLastPath, or a saved path would be written under one
        /// key and read from another.
        /// </summary>
        private void SetLastPath(string value) => SetString(StringTable.Get(5710), value);

        /// <summary>
        /// Exposed as LastPath, while the getter and setter pair is named GetLastPath and
        /// SetLastPath.
        /// </summary>
        public string LastPath
        {
            get => GetLastPath();
            set => SetLastPath(value);
        }

        // -- LastReceiverModel
        private int GetLastReceiverModelId() => GetInt(StringTable.Get(5735), ValueTable.Get(10712));

        /// <summary>
        /// Writes the receiver model id as a raw int; the getter's default comes from ValueTable
        /// entry 10712.
        /// </summary>
        private void SetLastReceiverModelId(int value) => SetInt(StringTable.Get(5735), value);

        /// <summary>
        /// Plain int, not an enum, so any stored number is returned as is.
        /// </summary>
        public int LastReceiverModelId
        {
            get => GetLastReceiverModelId();
            set => SetLastReceiverModelId(value);
        }

        // -- ViewConsole
        private bool GetViewConsole() => GetBool(StringTable.Get(5770), ValueTable.Get(10716) != 0);

        /// <summary>
        /// The getter turns its int default into a bool by comparing with zero: a ValueTable result
        /// of 0 gives false and any other number, such as 1 or -1, gives true.
        /// </summary>
        private void SetViewConsole(bool value) => SetBool(StringTable.Get(5770), value);

        /// <summary>
        /// Reads through GetBool on every access.
        /// </summary>
        public bool ViewConsole
        {
            get => GetViewConsole();
            set => SetViewConsole(value);
        }

        // -- LogDataPanelAutoscroll
        private bool GetLogDataPanelAutoscroll() => GetBool(StringTable.Get(5793), ValueTable.Get(10720) != 0);
        /// <summary>
        /// Same pattern as ViewConsole: the default is true only when ValueTable entry 10720 is
        /// nonzero.
        /// </summary>
        private void SetLogDataPanelAutoscroll(bool value) => SetBool(StringTable.Get(5793), value);

        public bool LogDataPanelAutoscroll
        {
            get => GetLogDataPanelAutoscroll();
            set => SetLogDataPanelAutoscroll(value);
        }

        // -- Language
        private string GetLanguage() => GetString(StringTable.Get(5838), StringTable.Get(5855));

        /// <summary>
        /// The getter's default is itself a string from StringTable (5855) rather than a literal,
        /// under key index 5838.
        /// </summary>
        private void SetLanguage(string value) => SetString(StringTable.Get(5838), value);

        /// <summary>
        /// Language value stored as a string and returned exactly as saved.
        /// </summary>
        public string Language
        {
            get => GetLanguage();
            set => SetLanguage(value);
        }

        // -- AutoConnect
        private bool GetAutoConnect() => GetBool(StringTable.Get(5860), ValueTable.Get(10724) != 0);
        /// <summary>
        /// The default is true exactly when ValueTable entry 10724 is nonzero.
        /// </summary>
        private void SetAutoConnect(bool value) => SetBool(StringTable.Get(5860), value);

        public bool AutoConnect
        {
            get => GetAutoConnect();
            set => SetAutoConnect(value);
        }

        // -- LogDataPanelHeight
        private int GetLogDataPanelHeight() => GetInt(StringTable.Get(5883), ValueTable.Get(10728));
        /// <summary>
        /// Stored as an int with no range check in this class, so a zero or negative height is
        /// saved and returned unchanged.
        /// </summary>
        private void SetLogDataPanelHeight(int value) => SetInt(StringTable.Get(5883), value);

        public int LogDataPanelHeight
        {
            get => GetLogDataPanelHeight();
            set => SetLogDataPanelHeight(value);
        }

        // -- UnitsDistance
        private MeasureUnit GetUnitsDistance() => (MeasureUnit)GetInt(StringTable.Get(5920), ValueTable.Get(10732));

        /// <summary>
        /// MeasureUnit is saved as its int value. Reading it back casts without validation, as
        /// LastConnection does.
        /// </summary>
        private void SetUnitsDistance(MeasureUnit value) => SetInt(StringTable.Get(5920), (int)value);

        /// <summary>
        /// Distance unit setting, typed as MeasureUnit.
        /// </summary>
        public MeasureUnit UnitsDistance
        {
            get => GetUnitsDistance();
            set => SetUnitsDistance(value);
        }

        // -- DigitsDistance
        private int GetDigitsDistance() => GetInt(StringTable.Get(5947), ValueTable.Get(10736));
        /// <summary>
        /// Digit count for distances, saved as a plain int under index 5947.
        /// </summary>
        private void SetDigitsDistance(int value) => SetInt(StringTable.Get(5947), value);
        /// <summary>
        /// No bounds are applied here, so callers get back exactly what was stored.
        /// </summary>
        public int DigitsDistance
        {
            get => GetDigitsDistance();
            set => SetDigitsDistance(value);
        }

        // -- DigitsHeight
        private int GetDigitsHeight() => GetInt(StringTable.Get(5976), ValueTable.Get(10740));

        /// <summary>
        /// Uses index 5976 for both directions; the getter's default comes from ValueTable entry
        /// 10740.
        /// </summary>
        private void SetDigitsHeight(int value) => SetInt(StringTable.Get(5976), value);

        public int DigitsHeight
        {
            get => GetDigitsHeight();
            set => SetDigitsHeight(value);
        }

        // -- FormatLatLong
        private AngleUnit GetFormatLatLong() => (AngleUnit)GetInt(StringTable.Get(6001), ValueTable.Get(10744));

        /// <summary>
        /// AngleUnit is stored as an int and cast back on read, so the int values of the AngleUnit
        /// members define what is saved.
        /// </summary>
        private void SetFormatLatLong(AngleUnit value) => SetInt(StringTable.Get(6001), (int)value);

        /// <summary>
        /// Latitude and longitude format, typed as AngleUnit.
        /// </summary>
        public AngleUnit FormatLatLong
        {
            get => GetFormatLatLong();
            set => SetFormatLatLong(value);
        }

        // -- DigitsLatLong
        private int GetDigitsLatLong() => GetInt(StringTable.Get(6028), ValueTable.Get(10748));

        /// <summary>
        /// Digit count for latitude and longitude, kept under index 6028.
        /// </summary>
        private void SetDigitsLatLong(int value) => SetInt(StringTable.Get(6028), value);

        public int DigitsLatLong
        {
            get => GetDigitsLatLong();
            set => SetDigitsLatLong(value);
        }

        // -- NMEAPort
        private int GetNmeaPort() => GetInt(StringTable.Get(6055), ValueTable.Get(10752));

        /// <summary>
        /// The port is stored as an int.
        /// </summary>
        private void SetNmeaPort(int value) => SetInt(StringTable.Get(6055), value);

        /// <summary>
        /// Returns the saved int, or the getter's default from ValueTable entry 10752 as passed to
        /// GetInt.
        /// </summary>
        public int NmeaPort
        {
            get => GetNmeaPort();
            set => SetNmeaPort(value);
        }

        // -- NMEABaudRate
        private int GetNmeaBaudRate() => GetInt(StringTable.Get(6072), ValueTable.Get(10756));

        /// <summary>
        /// The baud rate is stored and returned as a plain int, so any number assigned is kept as
        /// is.
        /// </summary>
        private void SetNmeaBaudRate(int value) => SetInt(StringTable.Get(6072), value);

        public int NmeaBaudRate
        {
            get => GetNmeaBaudRate();
            set => SetNmeaBaudRate(value);
        }

        // -- NMEAGGA
        private int GetNmeaGga() => GetInt(StringTable.Get(6097), ValueTable.Get(10760));
        /// <summary>
        /// This and the following NMEA properties share one shape: an int setting with its own
        /// StringTable key index and ValueTable default index.
        /// </summary>
        private void SetNmeaGga(int value) => SetInt(StringTable.Get(6097), value);
        /// <summary>
        /// If two properties ever resolved to the same key name, assigning one would overwrite the
        /// other.
        /// </summary>
        public int NmeaGga
        {
            get => GetNmeaGga();
            set => SetNmeaGga(value);
        }

        // -- NMEAGLL
        private int GetNmeaGll() => GetInt(StringTable.Get(6112), ValueTable.Get(10764));

        /// <summary>
        /// Key index 6112 with default index 10764.
        /// </summary>
        private void SetNmeaGll(int value) => SetInt(StringTable.Get(6112), value);

        public int NmeaGll
        {
            get => GetNmeaGll();
            set => SetNmeaGll(value);
        }

        // -- NMEAGSA
        private int GetNmeaGsa() => GetInt(StringTable.Get(6127), ValueTable.Get(10768));

        /// <summary>
        /// Key index 6127 with default index 10768.
        /// </summary>
        private void SetNmeaGsa(int value) => SetInt(StringTable.Get(6127), value);

        public int NmeaGsa
        {
            get => GetNmeaGsa();
            set => SetNmeaGsa(value);
        }

        // -- NMEAGSV
        private int GetNmeaGsv() => GetInt(StringTable.Get(6142), ValueTable.Get(10772));
        /// <summary>
        /// Key index 6142 with default index 10772.
        /// </summary>
        private void SetNmeaGsv(int value) => SetInt(StringTable.Get(6142), value);
        public int NmeaGsv
        {
            get => GetNmeaGsv();
            set => SetNmeaGsv(value);
        }

        // -- NMEARMC
        private int GetNmeaRmc() => GetInt(StringTable.Get(6157), ValueTable.Get(10776));

        /// <summary>
        /// Key index 6157 with default index 10776.
        /// </summary>
        private void SetNmeaRmc(int value) => SetInt(StringTable.Get(6157), value);

        public int NmeaRmc
        {
            get => GetNmeaRmc();
            set => SetNmeaRmc(value);
        }

        // -- NMEAGST
        private int GetNmeaGst() => GetInt(StringTable.Get(6172), ValueTable.Get(10780));

        /// <summary>
        /// Key index 6172 with default index 10780.
        /// </summary>
        private void SetNmeaGst(int value) => SetInt(StringTable.Get(6172), value);

        public int NmeaGst
        {
            get => GetNmeaGst();
            set => SetNmeaGst(value);
        }

        // -- NMEAZDA
        private int GetNmeaZda() => GetInt(StringTable.Get(6187), ValueTable.Get(10784));

        /// <summary>
        /// Key index 6187 with default index 10784.
        /// </summary>
        private void SetNmeaZda(int value) => SetInt(StringTable.Get(6187), value);

        public int NmeaZda
        {
            get => GetNmeaZda();
            set => SetNmeaZda(value);
        }

        // -- NMEAVTG
        private int GetNmeaVtg() => GetInt(StringTable.Get(6202), ValueTable.Get(10788));
        /// <summary>
        /// Key index 6202 with default index 10788. The key indexes rise by 15 from 6097 and the
        /// default indexes by 4 from 10760 across these nine settings.
        /// </summary>
        private void SetNmeaVtg(int value) => SetInt(StringTable.Get(6202), value);
        /// <summary>
        /// Last NMEA setting. A new setting would follow the same pattern: a getter and setter pair
        /// over one key index and a public property wrapping them.
        /// </summary>
        public int NmeaVtg
        {
            get => GetNmeaVtg();
            set => SetNmeaVtg(value);
        }

        #endregion
    }
}
