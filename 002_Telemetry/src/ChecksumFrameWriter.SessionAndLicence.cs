namespace Telemetry {
    using System;

    public partial class ChecksumFrameWriter : BaseLogger {

        public override bool VerifyCertificate(string certificate, short version, double factor) {
            if (base.VerifyCertificate(certificate, version, factor)) {
                bool result = DataReader.ReadInt(6436) != 0;
                string prefix = StringTable.GetString(9534);
                string command;
                double scaled = factor * DataReader.ReadDouble(6440);
                command =
                string.Concat(prefix, scaled.ToString(StringTable.GetString(9579)));
                bool sent = ReadNamedValue(command, DataReader.ReadInt(6448
                    ) != 0);
                if (IsCommitted)
                {
                    CheckFileState();
                    string label = Label;
                    if (label.Length > DataReader.ReadInt(6452))
                    {
                        label = label.Substring(DataReader.ReadInt(6456), DataReader.ReadInt(6460));
                    }
                    if (certificate.Length > DataReader.ReadInt(6464))
                    {
                        certificate =certificate.Substring(DataReader.ReadInt(6468), DataReader.ReadInt(6472));
                    }
                    command = string.Concat(StringTable.GetString(13554), label,
                        certificate);
                    bool labelSent = ReadNamedValue(command,DataReader.ReadInt(6476) != 0);
                    command = StringTable.GetString(13611);
                    string reply;
                    result = ReadNamedValueList(command, DataReader.ReadInt(6480) != 0, DataReader.ReadInt(6484) != 0, DataReader.ReadInt(6488) != 0, out reply);
                }
                else if (Mode == (Validity)DataReader.ReadInt(6492))
                {
                    command = StringTable.GetString(14573);
                    result = ReadNamedValue(command, DataReader.ReadInt(6496) != 0);
                }
                return result;
            }
            return DataReader.ReadInt(6500) != 0;
        }

        public override void ApplyCertificate(string certificate, double factor) {
            if (IsCommitted)
            {
                CheckFileState();
            }
            else if (Mode == (Validity)DataReader.ReadInt(6504))
            {
                string command = StringTable.GetString(14634);
                bool sent = ReadNamedValue(command, DataReader.ReadInt(6508) != 0);
                command = StringTable.GetString(14693) + certificate;
                ReadNamedValue(command, DataReader.ReadInt(6512) != 0);
            }
            base.ApplyCertificate(certificate, factor);
        }

        public override void ResetState() {
            if (IsCommitted)
            {
                CheckFileState();
            }
            else if (Mode == (Validity)DataReader.ReadInt(6516))
            {
                string command = StringTable.GetString(14754);
                bool sent = ReadNamedValue(command, DataReader.ReadInt(6520) != 0);
            }
            base.ResetState();
        }

        public override bool IsPerpetual
        {
            get
            {
                return isPerpetual;
            }
        }

        public override bool IsFreeEdition
        {
            get
            {
                return isFreeEdition;
            }
        }

        public override bool TryGetCounters(out long current, out long limit) {
            limit = DataReader.ReadInt(6524);
            current = DataReader.ReadInt(6528);
            return DataReader.ReadInt(6532) != 0;
        }

        public virtual void LoadLicenseType() {
            Mode = (Validity)DataReader.ReadInt(6536);
            CurrentValue = StringTable.GetString(14817);
            string content;
            if (Logger2.TryReadFile(StringTable.GetString(14886) + LicenseFiles.Extension, out content))
            {
                int index = content.IndexOf(StringTable.GetString(14943));
                if (index >= DataReader.ReadInt(6540))
                {
                    content = content.Substring(index + DataReader.ReadInt(6544));
                    content = TruncateAtChar(content);
                    if (content.Length >= DataReader.ReadInt(6548))
                    {
                        if (content[DataReader.ReadInt(6552)] == DataReader.ReadInt(6556))
                        {
                            if (IntParser.ParseDouble(content.Substring(DataReader.ReadInt(6560), DataReader.ReadInt(6564))) >= DataReader.ReadDouble(6568))
                            {
                                Mode = (Validity)DataReader.ReadInt(6576);
                            }
                        }
                    }
                }
            }
        }

        public override bool TryReadExpiryDate() {
            if (expiryDate.Year == DataReader.ReadInt(6580))
            {
                try
                {
                    CurrentValue = StringTable.GetString(15020);
                    string content;
                    if (Logger2.TryReadFile(StringTable.GetString(15035) + LicenseFiles.Extension, out content))
                    {
                        int index = content.IndexOf(CurrentValue);
                        if (index >= DataReader.ReadInt(6584))
                        {
                            content = content.Substring(index);
                            string text = content;
                            char[] separators = new char[DataReader.ReadInt(6588)];
                            separators[DataReader.ReadInt(6592)] = (char)DataReader.ReadInt(6596);
                            string[] parts = text.Split(separators);
                            if (parts.Length > DataReader.ReadInt(6600) && parts[DataReader.ReadInt(6604)].Length > DataReader.ReadInt(6608) && parts[DataReader.ReadInt(6612)].Length > DataReader.ReadInt(6616))
                            {
                                if (parts[DataReader.ReadInt(6620)].Length > DataReader.ReadInt(6624))
                                {
                                    int year = IntParser.ParseInt(parts[DataReader.ReadInt(6628)]);
                                    int month = IntParser.ParseInt(parts[DataReader.ReadInt(6632)]);
                                    int day = IntParser.ParseInt(parts[DataReader.ReadInt(6636)]);
                                    expiryDate = new System.DateTime(year, month, day); return DataReader.ReadInt(6640) != 0;
                                }
                            }
                            return DataReader.ReadInt(6644) != 0;
                        } return DataReader.ReadInt(6648) != 0;
                    } return DataReader.ReadInt(6652) != 0;
                }
                finally { CurrentValue = ""; }
            }
            else return DataReader.ReadInt(6656) != 0;
        }

        protected override bool TryLoadKey(string key) {
            bool result = DataReader.ReadInt(6660) != 0;
            try
            {
                CurrentValue = StringTable.GetString(15060);
                string content;
                if (Logger2.TryReadFile(string.Concat(StringTable.GetString(15103), key, LicenseFiles.Extension), out content))
                {
                    if (content.IndexOf(StringTable.GetString(15136)) > DataReader.ReadInt(6664))
                    {
                        ReadRegistrationDate();
                        result = DataReader.ReadInt(6668) != 0;
                    }
                }
            }
            finally { CurrentValue = ""; }
            return result;
        }

        protected override void ReadRegistrationDate() {
            base.ReadRegistrationDate();
            CurrentValue = StringTable.GetString(15141);
            string content;
            if (Logger2.TryReadFile(StringTable.GetString(15198) + LicenseFiles.Extension, out content))
            {
                int index = content.IndexOf(StringTable.GetString(15243));
                if (index >= DataReader.ReadInt(6672))
                {
                    content = content.Substring(index + DataReader.ReadInt(6676));
                    content = TruncateAtChar(content);
                    if (content != StringTable.GetString(1988))
                    {
                        if (content.Length == DataReader.ReadInt(6680))
                        {
                            int year = IntParser.ParseInt(content.Substring(DataReader.ReadInt(6684), DataReader.ReadInt(6688)));
                            int month = IntParser.ParseInt(content.Substring(DataReader.ReadInt(6692), DataReader.ReadInt(6696)));
                            int day = IntParser.ParseInt(content.Substring(DataReader.ReadInt(6700), DataReader.ReadInt(6704)));
                            hasRegistrationDate = DataReader.ReadInt(6708) != 0; registrationDate = new System.DateTime(year, month, day);
                        }
                    }
                }
            }
        }

        public string GetStoredKey() {
            CurrentValue = StringTable.GetString(15308);
            string content;
            if (Logger2.TryReadFile(StringTable.GetString(15367) + LicenseFiles.Extension, out content))
            {
                int index = content.IndexOf(StringTable.GetString(15414));
                if (index >= DataReader.ReadInt(6712))
                {
                    content = content.Substring(index + DataReader.ReadInt(6716));
                    content = TruncateAtChar(content);
                }
                else content = "";
            }
            else content = "";
            return content;
        }

        public int GetStoredCount() {
            int count = DataReader.ReadInt(6720);
            CurrentValue = StringTable.GetString(15481);
            string content;
            if (Logger2.TryReadFile(StringTable.GetString(15530) + LicenseFiles.Extension, out content))
            {
                int index = content.IndexOf(StringTable.GetString(15567));
                if (index >= DataReader.ReadInt(6724))
                {
                    content = content.Substring(index + DataReader.ReadInt(6728));
                    content = TruncateAtChar(content);
                    count = IntParser.ParseInt(content);
                }
            } return count;
        }

        public override string GetStoredOwner() {
            CurrentValue = StringTable.GetString(15624);
            string content;
            if (Logger2.TryReadFile(StringTable.GetString(9380) + LicenseFiles.Extension, out content))
            {
                int index = content.IndexOf(StringTable.GetString(15681));
                if (index >= DataReader.ReadInt(6732))
                {
                    content = content.Substring(index + DataReader.ReadInt(6736));
                    content = TruncateAtChar(content);
                }
            } return content;
        }
    }
}
