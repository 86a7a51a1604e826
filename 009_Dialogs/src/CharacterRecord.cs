/*
 * Holds a record whose constructor fills a receiver status, a measurement range and a fresh
 * Position from ValueTable entries, with the starting Mode chosen by the primaryMode flag. Client,
 * CurrentClient and Correction all return the same Position object, and Output returns
 * ProductFlags, so a write through any alias reaches one shared instance. ApplyOverride acts only
 * once LoadFlag has set MeasureRange.IsSet. DeepCopy builds a new record through the constructor
 * and then overwrites its fields with this record's values.
 */
using Geodesy;
namespace Dialogs
{
    [System.Serializable]
    public partial class CharacterRecord : LabelPanel
    {
        public ReceiverStatus Status;
        public DataRecord Position;
        public Measurement MeasureRange;
        public Placement PlacementData;
        /// <summary>
        /// Client, CurrentClient and Correction are aliases of Position and hand out that same
        /// object, not separate records.
        /// </summary>
        public DataRecord Client => Position;
        public DataRecord CurrentClient => Position;
        public DataRecord Correction => Position;
        /// <summary>
        /// Set inline, so each new record gets its own OutputSettings; DeepCopy does not assign it,
        /// so a copy starts with a fresh one.
        /// </summary>
        public OutputSettings ProductFlags = new OutputSettings();
        public OutputSettings Output => ProductFlags;

        public CharacterRecord(bool primaryMode)
        {
            // The flag only selects which ValueTable entry supplies the starting Mode.
            if (primaryMode)
            {
                Mode = (ProcessState)ValueTable.GetInt(34343);
            }
            else
            {
                Mode = (ProcessState)ValueTable.GetInt(34347);
            }

            Position = new DataRecord();

            Status.Week = (short)ValueTable.GetInt(34351);
            Status.Day = (short)ValueTable.GetInt(34355);
            Status.Hour = (short)ValueTable.GetInt(34359);
            // Integer flags become bools: zero gives false and any other value gives true.
            Status.IsValid = ValueTable.GetInt(34363) == 0 ? false : true;
            Status.IsReady = ValueTable.GetInt(34367) == 0 ? false : true;
            Status.IsAlive = ValueTable.GetInt(34371) == 0 ? false : true;
            Status.IsLocked = ValueTable.GetInt(34375) == 0 ? false : true;
            Status.HasFix = ValueTable.GetInt(34379) == 0 ? false : true;
            Status.SatelliteCount = (short)ValueTable.GetInt(34383);
            Status.ActiveConstellation = (Constellation)ValueTable.GetInt(34387);
            Status.SyncState = (FlagState)ValueTable.GetInt(34391);
            Status.Latitude = ValueTable.GetDouble(34395);
            Status.Longitude = ValueTable.GetDouble(34403);
            Status.IsRunning = ValueTable.GetInt(34411) == 0 ? false : true;
            Status.IsEnabled = ValueTable.GetInt(34415) == 0 ? false : true;
            // The caption is cleared, while the bounds and current value come from ValueTable.
            MeasureRange.caption = "";
            MeasureRange.minimum = ValueTable.GetDouble(34419);
            MeasureRange.maximum = ValueTable.GetDouble(34427);
            MeasureRange.Value = ValueTable.GetDouble(34435);
            PlacementData = default(Placement);
        }

        public void LoadFlag()
        {
            // The constructor never sets IsSet, so ApplyOverride stays inert until this is called.
            MeasureRange.IsSet = ValueTable.GetInt(34335) == 0 ? false : true;
        }

        public void ApplyOverride()
        {
            if (MeasureRange.IsSet)
            {
                // After the store applies itself to this record, LoadFlag rereads IsSet from
                // ValueTable and replaces whatever IsSet Apply left.
                IItemStore store = new IItemStore();
                store.Apply(this);
                LoadFlag();
            }
        }

        public CharacterRecord DeepCopy()
        {
            // The constructor argument only affects the constructor's own Mode, which the
            // initializer then overwrites. Info and Position are copied through DeepCopy and
            // Clone, and the other fields are assigned directly.
            return new CharacterRecord((int)Mode == ValueTable.GetInt(34339))
            {
                Info = Info.DeepCopy(),
                IsEnabled = IsEnabled,
                Rank = Rank,
                Mode = Mode,
                Title = Title,
                Status = Status,
                Position = Position.Clone(),
                MeasureRange = MeasureRange,
                PlacementData = PlacementData,
            };
        }

        public void SetScale(double value)
        {
            // Only Value changes; nothing clamps it to minimum or maximum.
            MeasureRange.Value = value;
        }
    }
}
