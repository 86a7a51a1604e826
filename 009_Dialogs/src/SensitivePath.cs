namespace Dialogs
{
    /// <summary>
    /// The protected settings files a receiver driver reads, and the layout of their text. The
    /// database file holds the header, the database name and its end mark, then the eight
    /// numbers, all separated by ';': "DATABASE;name;lat;lon;alt;radius;top;bottom;stationLat;stationLon".
    /// A flag file holds a name and the flag's value: "name;1" when the flag is set.
    /// </summary>
    internal static class SensitivePath
    {
        public const string confidencialityFileConfigurationName_DEV = "configuration_dev.txt";
        public const string confidencialityFileConfigurationName_PREVIEW = "configuration_preview.txt";
        public const string confidencialityFileConfigurationName_QA = "configuration_qa.txt";
        public const string confidencialityFileConfigurationName_PROD = "configuration.txt";
        public const string confidencialityKeyFileName = "key.txt";
        public const string confidencialityDatabaseFileName = "database.txt";
        public const string confidenciatlity_log_file_name = "log.txt";

        public const string confidenciatlity_database_header = "DATABASE;";
        public const string confidenciatlity_database_name_end = ";";
        public const char confidenciatlity_database_split = ';';
        /// <summary>
        /// A database file whose text holds this mark is not read.
        /// </summary>
        public const string confidenciatlity_database_marker = "ERROR";
        public const int confidenciatlity_database_lenght = 10;
        public const int confidenciatlity_database_db_name_index = 1;
        public const int confidenciatlity_database_lat_index = 2;
        public const int confidenciatlity_database_lon_index = 3;
        public const int confidenciatlity_database_alt_index = 4;
        public const int confidenciatlity_database_r_index = 5;
        public const int confidenciatlity_database_top_alt_index = 6;
        public const int confidenciatlity_database_btm_alt_index = 7;
        public const int confidenciatlity_database_lat_station_index = 8;
        public const int confidenciatlity_database_lon_station_index = 9;
        /// <summary>
        /// A field no longer than this is empty.
        /// </summary>
        public const int database_split_lenght = 0;

        public const string featured_flag_file_name = "featured.txt";
        public const string verified_flag_file_name = "verified.txt";
        public const string locked_flag_file_name = "locked.txt";
        public const string required_flag_file_name = "required.txt";
        public const char flag_split = ';';
        public const int flag_value_index = 1;
        public const string flag_enabled_value = "1";
    }
}
