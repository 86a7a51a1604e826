namespace Dialogs
{
    /// <summary>
    /// The receiver's output options of a profile: its modem type, its four logging switches,
    /// the automatic switch and the update rate, the level and status code it reports, whether a
    /// note goes with a position report, and whether the receiver's own options are applied.
    /// </summary>
    public struct ProductOptions
    {
        public short modemType;
        public short Level;
        public bool FirstFlag;
        public bool SecondFlag;
        public bool ThirdFlag;
        public bool FourthFlag;
        public bool Toggle;
        public short Rate;
        public bool AttachNote;
        public short StatusCode;
        public bool IsEnabled;
    }
}
