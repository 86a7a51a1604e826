namespace Dialogs
{
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// The receiver profile the drivers apply: Schedule, under the name the driver code uses.
        /// </summary>
        protected CharacterRecord ActivationState => Schedule;
    }
}
