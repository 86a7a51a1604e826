using System.Collections;

namespace Dialogs
{
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// The receiver profile the drivers apply: Schedule, under the name the driver code uses.
        /// </summary>
        protected CharacterRecord ActivationState => Schedule;

        /// <summary>
        /// The files stored on the receiver, as FileEntry items (grouped by base name when asked),
        /// and the deletion of one of them or of all. A slot's default finds no file and deletes
        /// nothing.
        /// </summary>
        public virtual void GetFileList(ArrayList files, bool grouped)
        {
            files.Clear();
        }

        public virtual bool DeleteFile(string fileName, bool grouped)
        {
            return false;
        }

        public virtual bool DeleteAllFiles()
        {
            return false;
        }

        /// <summary>
        /// What the profile wizard asks of the receiver: which options it offers (a slot's default
        /// offers none), and its mode and readings under the names the wizard uses.
        /// </summary>
        public virtual bool IsAdvanced => false;

        public virtual bool SingleEnabled => false;

        public virtual bool DgpsEnabled => false;

        public FixMode ProductMode => Mode;

        public FixMode CurrentMode => Mode;

        public bool? PublishAllowed => IsEnabled3;

        public bool? LockAllowed => IsVisible;

        public bool? VisibleAllowed => IsRequired2;

        public bool TryGetSettings(out short channel, out short protocol, out bool errorCorrection, out short modulation, out short power, out string frequencies, out int count)
        {
            return TryReadHeader(out channel, out protocol, out errorCorrection, out modulation, out power, out frequencies, out count);
        }

        public bool TryGetPosition(out Point3 position, out bool valid, out ProfileFlags flags)
        {
            return TryGetInfo(out position, out valid, out flags);
        }
    }
}
