/*
 * Exposes suspend and resume events as a .NET event by owning a wclMessageReceiver that listens to
 * the shared broadcaster. For each message with the power category and ID, the raw event code is
 * mapped to a wclPowerState and raised through OnPowerStateChanged. Open and Close start and stop
 * the receiver and return status codes.
 */
namespace wclCommon
{
    public enum wclPowerState { psUnknown, psSuspend, psResume, psResumeAutomatic };
    public delegate void wclPowerStateChangedEvent(object Sender, wclPowerState State);

    public class wclPowerEventsMonitor
    {
        private const uint PBT_APMSUSPEND = 4;
        private const uint PBT_APMRESUMESUSPEND = 7;
        private const uint PBT_APMRESUMEAUTOMATIC = 18;

        private const int MESSAGE_CATEGORY_WINDOWS_STATUS = 1;
        private const int MESSAGE_ID_POWER_STATE_CHANGED = 2;

        private wclMessageReceiver FReceiver;

        /// <summary>
        /// Runs for every message the receiver gets and ignores all others. Codes other than the
        /// three known ones map to psUnknown, so the event still fires for them.
        /// </summary>
        protected virtual void MessageReceived(wclMessage Message)
        {
            if ((Message.Category == MESSAGE_CATEGORY_WINDOWS_STATUS) && (Message.Id == MESSAGE_ID_POWER_STATE_CHANGED))
            {
                wclPowerState State;

                switch (((wclPowerStateChangeMessage)Message).State)
                {
                    case PBT_APMSUSPEND:
                        State = wclPowerState.psSuspend;
                        break;

                    case PBT_APMRESUMESUSPEND:
                        State = wclPowerState.psResume;
                        break;

                    case PBT_APMRESUMEAUTOMATIC:
                        State = wclPowerState.psResumeAutomatic;
                        break;

                    default:
                        State = wclPowerState.psUnknown;
                        break;
                }

                DoPowerStateChanged(State);
            }
        }

        /// <summary>
        /// Override point; raises OnPowerStateChanged when a handler is attached.
        /// </summary>
        protected virtual void DoPowerStateChanged(wclPowerState State)
        {
            if (OnPowerStateChanged != null)
                OnPowerStateChanged(this, State);
        }

        public wclPowerEventsMonitor()
        {
            FReceiver = new wclMessageReceiver();
            FReceiver.OnMessage += MessageReceived;

            OnPowerStateChanged = null;
        }

        /// <summary>
        /// Returns a status code rather than throwing when the monitor is already closed.
        /// </summary>
        public int Close()
        {
            if (FReceiver.Listening)
                return FReceiver.Close();
            else
                return wclMessages.wclPowerEventsMonitorClosed;
        }

        public int Open()
        {
            if (FReceiver.Listening)
                return wclMessages.wclPowerEventsMonitorOpened;
            else
            {
                // Opening is refused when the OS version value is below 5.
                if ((int)wclOsVersion.OsVersion >= 5)
                    return FReceiver.Open();
                else
                    return wclMessages.wclPowerEventsMonitorNotSupported;
            }
        }

        /// <summary>
        /// True while the receiver is listening.
        /// </summary>
        public bool Active
        {
            get
            {
                return FReceiver.Listening;
            }
        }

        public event wclPowerStateChangedEvent OnPowerStateChanged;
    }
}
