namespace Dialogs
{
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// What the device-details tree shows of the receiver. Each default gives the field a driver
        /// keeps the value in when it reads the receiver; no driver here reads a serial number or the
        /// network settings, so those stay empty until one does.
        /// </summary>
        public virtual string DeviceName => this.Tag;

        public virtual string Model => this.Author;

        public virtual string FirmwareVersion => this.Category;

        public virtual string RateText => this.Label;

        public virtual string SerialNumber => null;

        public virtual string NetworkAddress => null;

        public virtual bool HasNetwork => false;

        public virtual string IpAddress => null;

        public virtual string SubnetMask => null;

        public virtual string Gateway => null;

        public virtual string MacAddress => null;

        public virtual bool HasWireless => false;
    }
}
