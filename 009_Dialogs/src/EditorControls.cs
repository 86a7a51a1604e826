using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;

namespace Dialogs
{
    // The editor controls of the custom repository items. Each one's static constructor makes sure
    // its item's static constructor has registered the editor, so that the control is given that
    // item as its Properties.

    public class AngleEditControl : TextEdit
    {
        static AngleEditControl() => RuntimeHelpers.RunClassConstructor(typeof(AngleEdit).TypeHandle);

        public new AngleEdit Properties => (AngleEdit)base.Properties;
    }

    public class FileBinding : TextEdit
    {
        static FileBinding() => RuntimeHelpers.RunClassConstructor(typeof(LatLonRepositoryItem).TypeHandle);

        public new LatLonRepositoryItem Properties => (LatLonRepositoryItem)base.Properties;
    }

    public class SlopeEditor : TextEdit
    {
        static SlopeEditor() => RuntimeHelpers.RunClassConstructor(typeof(SlopeEditRepositoryItem).TypeHandle);

        public new SlopeEditRepositoryItem Properties => (SlopeEditRepositoryItem)base.Properties;
    }

    public class AreaEditControl : TextEdit
    {
        static AreaEditControl() => RuntimeHelpers.RunClassConstructor(typeof(AreaEdit).TypeHandle);

        public new AreaEdit Properties => (AreaEdit)base.Properties;
    }

    public class VolumeEditControl : TextEdit
    {
        static VolumeEditControl() => RuntimeHelpers.RunClassConstructor(typeof(VolumeEdit).TypeHandle);

        public new VolumeEdit Properties => (VolumeEdit)base.Properties;
    }

    public class AngleButtonEditor : ButtonEdit
    {
        static AngleButtonEditor() => RuntimeHelpers.RunClassConstructor(typeof(AngleButtonRepositoryItem).TypeHandle);

        public new AngleButtonRepositoryItem Properties => (AngleButtonRepositoryItem)base.Properties;
    }

    public class SlopeButtonEditControl : ButtonEdit
    {
        static SlopeButtonEditControl() => RuntimeHelpers.RunClassConstructor(typeof(SlopeButtonRepositoryItem).TypeHandle);

        public new SlopeButtonRepositoryItem Properties => (SlopeButtonRepositoryItem)base.Properties;
    }

    /// <summary>
    /// The distance editor: its item is DistanceButtonEdit.
    /// </summary>
    public class DocumentBinding : ButtonEdit
    {
        static DocumentBinding() => RuntimeHelpers.RunClassConstructor(typeof(DistanceButtonEdit).TypeHandle);

        public new DistanceButtonEdit Properties => (DistanceButtonEdit)base.Properties;
    }

    public class LookUpValueEditControl : GridLookUpEdit
    {
        static LookUpValueEditControl() => RuntimeHelpers.RunClassConstructor(typeof(LookUpValueEdit).TypeHandle);

        public new LookUpValueEdit Properties => (LookUpValueEdit)base.Properties;
    }

    public class SwitchButtonEditControl : ToggleSwitch
    {
        static SwitchButtonEditControl() => RuntimeHelpers.RunClassConstructor(typeof(SwitchButtonRepositoryItem).TypeHandle);

        public new SwitchButtonRepositoryItem Properties => (SwitchButtonRepositoryItem)base.Properties;
    }
}
