namespace wclCommon
{
    /// <summary>
    /// Result codes of the message classes (0 is success).
    /// </summary>
    public static class wclMessages
    {
        public const int Success = 0;
        public const int ParameterError = 0x10001;
        public const int MemoryError = 0x10002;

        public const int wclMessageBroadcasterCreateWindowFailed = 0x12000;
        public const int wclMessageBroadcasterRegisterNotificationFailed = 0x12001;
        public const int wclMessageBroadcasterSubscribeFailed = 0x12002;
        public const int wclMessageBroadcasterUnsubscribeFailed = 0x12003;
        public const int wclMessageBroadcasterMutexFailed = 0x12004;
        public const int wclMessageBroadcasterCreateEventFailed = 0x12005;
        public const int wclMessageBroadcasterCreateThreadFailed = 0x12006;
        public const int wclMessageBroadcasterSetSyncMethodFailed = 0x12009;

        public const int wclPowerEventsMonitorOpened = 0x13000;
        public const int wclPowerEventsMonitorClosed = 0x13001;
        public const int wclPowerEventsMonitorNotSupported = 0x13002;
    }
}
