namespace Dialogs
{
    /// <summary>
    /// The names the live status tree (PageTreePanel) reads the driver by.
    /// </summary>
    public abstract partial class RecordParserBase
    {
        public bool c408b129593493a912faab49ea7e989c1 => IsOpen;

        public bool? ce42712ffd55d29084b3d5778706daa73 => IsVisible;
    }
}
