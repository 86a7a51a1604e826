/*
 * Reads protected settings from files through ReadFile, picks a configuration name from the
 * current kind, and builds the text for a new protected database record. TryGetInfo first takes
 * the base result and then, if a key file can be read, decrypts it with protocol and rereads
 * through Channel. TryReadValues parses a split database record into a file name and eight
 * numbers. ValidateColumn goes the other way by formatting those values and passing them to
 * ParseResponse. Four private helpers each read one flag file and set a single boolean property
 * from one split field.
 */
using System;

namespace Dialogs
{
    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// Maps Metadata to a configuration name. QA and VALIDATION share one name, and any other
        /// value yields an empty string rather than null.
        /// </summary>
        string GetKindName()
        {
            switch (Metadata)
            {
                case ErrorKind.DEV: return SensitivePath.confidencialityFileConfigurationName_DEV;
                case ErrorKind.PREVIEW: return SensitivePath.confidencialityFileConfigurationName_PREVIEW;
                case ErrorKind.QA:
                case ErrorKind.VALIDATION: return SensitivePath.confidencialityFileConfigurationName_QA;
                case ErrorKind.PROD: return SensitivePath.confidencialityFileConfigurationName_PROD;
                default: return "";
            }
        }
        #region Interface
        public override bool TryGetInfo(out Point3 point, out bool hasPoint, out ProfileFlags flags)
        {
            // The base result is kept so it is returned unchanged when the key file cannot be
            // read.
            bool loadSuccess = base.TryGetInfo(out point, out hasPoint, out flags);
            if (ReadFile(SensitivePath.confidencialityKeyFileName, out string stringToDecrypt))
            {
                // Decryption runs before the Channel read. That reread then overwrites all three
                // out values and the success flag taken from the base call.
                protocol.DecryptWithPersonalPassword(stringToDecrypt);
                loadSuccess = Channel.TryRead(out point, out hasPoint, out flags);
            }
            return loadSuccess;
        }
        public override bool TryReadValues(out string databaseFileName, out double latitudeRef, out double longitudeRef, out double altitudeRef,
                                    out double radiusKM, out double topAltitudeRef, out double bottomAltitudeRef, out double stationLatitudeRef, out double stationLongitudeRef)
        {
            bool success = false;
            // Every out value starts at ErrorValue, and the name starts empty. A caller sees these
            // defaults for any field that is missing or too short, and for every field when the
            // method fails.
            databaseFileName = "";
            latitudeRef = AdminServiceConstante.ErrorValue;
            longitudeRef = AdminServiceConstante.ErrorValue;
            altitudeRef = AdminServiceConstante.ErrorValue;
            radiusKM = AdminServiceConstante.ErrorValue;
            topAltitudeRef = AdminServiceConstante.ErrorValue;
            bottomAltitudeRef = AdminServiceConstante.ErrorValue;
            stationLatitudeRef = AdminServiceConstante.ErrorValue;
            stationLongitudeRef = AdminServiceConstante.ErrorValue;
            if (ReadFile(SensitivePath.confidencialityDatabaseFileName, out string infosInString))
            {
                // A record containing the marker is rejected outright, so all the defaults stay in
                // place.
                if (infosInString.IndexOf(SensitivePath.confidenciatlity_database_marker) < 0)
                {
                    string[] infos = infosInString.Split(SensitivePath.confidenciatlity_database_split);
                    // At least confidenciatlity_database_lenght fields are required before any
                    // index is read, which keeps each indexed access inside the array.
                    if (infos.Length >= SensitivePath.confidenciatlity_database_lenght)
                    {
                        databaseFileName = infos[SensitivePath.confidenciatlity_database_db_name_index];
                        // Each number is parsed only when its field is longer than
                        // database_split_lenght. A shorter field keeps ErrorValue but does not
                        // make the method fail.
                        if (infos[SensitivePath.confidenciatlity_database_lat_index].Length > SensitivePath.database_split_lenght)
                            latitudeRef = infos[SensitivePath.confidenciatlity_database_lat_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_lon_index].Length > SensitivePath.database_split_lenght)
                            longitudeRef = infos[SensitivePath.confidenciatlity_database_lon_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_alt_index].Length > SensitivePath.database_split_lenght)
                            altitudeRef = infos[SensitivePath.confidenciatlity_database_alt_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_r_index].Length > SensitivePath.database_split_lenght)
                            radiusKM = infos[SensitivePath.confidenciatlity_database_r_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_top_alt_index].Length > SensitivePath.database_split_lenght)
                            topAltitudeRef = infos[SensitivePath.confidenciatlity_database_top_alt_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_btm_alt_index].Length > SensitivePath.database_split_lenght)
                            bottomAltitudeRef = infos[SensitivePath.confidenciatlity_database_btm_alt_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_lat_station_index].Length > SensitivePath.database_split_lenght)
                            stationLatitudeRef = infos[SensitivePath.confidenciatlity_database_lat_station_index].ToDouble();
                        if (infos[SensitivePath.confidenciatlity_database_lon_station_index].Length > SensitivePath.database_split_lenght)
                            stationLongitudeRef = infos[SensitivePath.confidenciatlity_database_lon_station_index].ToDouble();

                        // Success depends only on the field count, so a true result may still
                        // carry ErrorValue in some of the outputs.
                        success = (true);
                    }
                }
            }
            return success;
        }
        public override bool Iserror(out string logFileBackendInfo)
        {
            // Both the result and the out text come straight from ReadFile for the log file.
            return ReadFile(SensitivePath.confidenciatlity_log_file_name, out logFileBackendInfo);
        }
        public override bool ValidateColumn(string databaseFileName, double latitudeRef, double longitudeRef, double altitudeRef,
                                      double radiusKM, double topAltitudeRef, double bottomAltitudeRef, double stationLatitudeRef, double stationLongitudeRef,
                                      out string makeFileConfidentiality)
        {
            // The output stays empty until ParseResponse sets it.
            makeFileConfidentiality = "";
            // Each number is written with F10 in the invariant culture, so 1.5 becomes
            // 1.5000000000 with a dot whatever the machine locale. The numbers are joined with
            // semicolons after the header, the name and the name-end part.
            string stringToCrypt = SensitivePath.confidenciatlity_database_header
                + databaseFileName
                + SensitivePath.confidenciatlity_database_name_end
                + latitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + longitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + altitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + radiusKM.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + topAltitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + bottomAltitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + stationLatitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant) + ";"
                + stationLongitudeRef.ToString("F10", NumberParser.CultureHolder.Invariant);
            // The return value and the out text are both whatever ParseResponse produces for the
            // built string.
            return ParseResponse(stringToCrypt, out makeFileConfidentiality);
        }
        #endregion
        /// <summary>
        /// The ReadFile result is not checked, and only the text decides what happens. IsFeatured
        /// changes only when the text is non-empty and splits into enough fields; otherwise it
        /// keeps its previous value.
        /// </summary>
        private void ApplyFirstFlag()
        {
            ReadFile(SensitivePath.featured_flag_file_name, out string flagInfos);
            if (flagInfos.Length > 0)
            {
                string[] flags = flagInfos.Split(SensitivePath.flag_split);
                // The value index must fall inside the split array. The flag becomes true only on
                // an exact match with flag_enabled_value, and any other text sets it false.
                if (flags.Length > SensitivePath.flag_value_index)
                    IsFeatured = flags[SensitivePath.flag_value_index] == SensitivePath.flag_enabled_value;
            }
        }
        /// <summary>
        /// Follows the same steps as ApplyFirstFlag, using the verified flag file to set
        /// IsVerified.
        /// </summary>
        private void ApplySecondFlag()
        {
            ReadFile(SensitivePath.verified_flag_file_name, out string flagInfos);
            if (flagInfos.Length > 0)
            {
                string[] flags = flagInfos.Split(SensitivePath.flag_split);
                if (flags.Length > SensitivePath.flag_value_index)
                    IsVerified = flags[SensitivePath.flag_value_index] == SensitivePath.flag_enabled_value;
            }
        }
        /// <summary>
        /// Follows the same steps as ApplyFirstFlag, using the locked flag file to set IsLocked.
        /// </summary>
        private void ApplyThirdFlag()
        {
            ReadFile(SensitivePath.locked_flag_file_name, out string flagInfos);
            if (flagInfos.Length > 0)
            {
                string[] flags = flagInfos.Split(SensitivePath.flag_split);
                if (flags.Length > SensitivePath.flag_value_index)
                    IsLocked = flags[SensitivePath.flag_value_index] == SensitivePath.flag_enabled_value;
            }
        }
        /// <summary>
        /// Follows the same steps as ApplyFirstFlag, using the required flag file to set
        /// IsRequired.
        /// </summary>
        private void ApplyFourthFlag()
        {
            ReadFile(SensitivePath.required_flag_file_name, out string flagInfos);
            if (flagInfos.Length > 0)
            {
                string[] flags = flagInfos.Split(SensitivePath.flag_split);
                if (flags.Length > SensitivePath.flag_value_index)
                    IsRequired = flags[SensitivePath.flag_value_index] == SensitivePath.flag_enabled_value;
            }
        }
    }
}
