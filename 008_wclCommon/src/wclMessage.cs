using System;

namespace wclCommon
{
    /// <summary>
    /// A message that the broadcaster hands to every subscribed receiver. Category and Id tell its kind.
    /// </summary>
    public class wclMessage
    {
        // Windows status messages: device arrival/removal and power state changes.
        internal const int MESSAGE_CATEGORY_WINDOWS_STATUS = 1;
        internal const int MESSAGE_ID_HARDWARE_CHANGED = 1;
        internal const int MESSAGE_ID_POWER_STATE_CHANGED = 2;

        protected wclMessage(int Category, int Id)
        {
            this.Category = Category;
            this.Id = Id;
        }

        public int Category { get; }
        public int Id { get; }

        // Managed messages hold no unmanaged memory: the sender's release leaves the rest to the GC.
        public void Release()
        {
        }
    }

    public class wclPowerStateChangeMessage : wclMessage
    {
        public wclPowerStateChangeMessage(uint State)
            : base(MESSAGE_CATEGORY_WINDOWS_STATUS, MESSAGE_ID_POWER_STATE_CHANGED)
        {
            this.State = State;
        }

        // The PBT_* power-broadcast code.
        public uint State { get; }
    }

    public class wclHardwareChangeMessage : wclMessage
    {
        public wclHardwareChangeMessage(Guid IntfGuid, Guid DevClass, string DevName, bool Arrived)
            : base(MESSAGE_CATEGORY_WINDOWS_STATUS, MESSAGE_ID_HARDWARE_CHANGED)
        {
            this.IntfGuid = IntfGuid;
            this.DevClass = DevClass;
            this.DevName = DevName;
            this.Arrived = Arrived;
        }

        public Guid IntfGuid { get; }
        public Guid DevClass { get; }
        public string DevName { get; }
        public bool Arrived { get; }
    }
}
