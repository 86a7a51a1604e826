/*
 * Runs one process-wide broadcaster that owns a hidden window on its own thread and passes system
 * notifications to subscribed wclMessageReceiver objects; it is created lazily and counts its
 * references. The worker thread creates the window, registers for device-interface arrival and
 * removal, then pumps messages. It registers through cfgmgr32 on IoT builds and through
 * RegisterDeviceNotification elsewhere. WndProc turns device events into wclHardwareChangeMessage
 * objects, and a Powrprof callback turns suspend and resume events into wclPowerStateChangeMessage
 * objects; both are handed to Broadcast. All static entry points serialise on a named mutex that
 * guards Broadcaster and RefCnt, and any that use the instance outside the mutex take a reference
 * first and drop it afterwards, disposing the instance when the count reaches zero. Wait and
 * ProcessMessages let a receiver's thread pump or sleep according to the static SyncMethod, which
 * may only change while no broadcaster exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace wclCommon
{
    public delegate void wclMessageEvent(wclMessage Message);

    /// <summary>
    /// Two kinds of thread touch instance state: the worker thread running ThreadProc and WndProc,
    /// and callers that reach it through the static methods. FReceivers is the member guarded by
    /// FReceiversCS.
    /// </summary>
    public class wclMessageBroadcaster : IDisposable
    {
        /// <summary>
        /// Guards the pointer loaded from Powrprof.dll, returning the not-supported code instead of
        /// calling through a null delegate when RegisterPowerChanges could not resolve the export.
        /// </summary>
        private uint PowerRegisterSuspendResumeNotification(uint Flags, ref DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS Recipient, ref IntPtr RegistrationHandle)
        {
            if (_PowerRegisterSuspendResumeNotification == null)
                return 50; //ERROR_NOT_SUPPORTED

            return _PowerRegisterSuspendResumeNotification(Flags, ref Recipient, ref RegistrationHandle);
        }

        /// <summary>
        /// Same guard for the unregister export.
        /// </summary>
        private uint PowerUnregisterSuspendResumeNotification(IntPtr RegistrationHandle)
        {
            if (_PowerUnregisterSuspendResumeNotification == null)
                return 50; //ERROR_NOT_SUPPORTED

            return _PowerUnregisterSuspendResumeNotification(RegistrationHandle);
        }

        /// <summary>
        /// Called by the system for each suspend or resume event, with Type holding the power event
        /// code. It wraps the code in a message, hands it to every receiver through the static
        /// Broadcast, then releases its own reference.
        /// </summary>
        private uint wclPowerStateChangedCallback(IntPtr Context, uint Type, IntPtr Setting)
        {
            wclPowerStateChangeMessage Message = new wclPowerStateChangeMessage(Type);

            Broadcast(Message);

            Message.Release();

            return 0;
        }

        /// <summary>
        /// Notification callback used on IoT builds. It rebuilds an interface arrival or removal in
        /// the DEV_BROADCAST_DEVICEINTERFACE layout that RegisterDeviceNotification delivers. It
        /// sends this as WM_DEVICECHANGE to the window passed as Context (FWnd, registered in
        /// ThreadProc), so WndProc handles both registration paths the same way. Any other action
        /// is ignored.
        /// </summary>
        private uint DeviceChangeNotification(IntPtr hNotify, IntPtr Context, wclCfgMgr.CM_NOTIFY_ACTION Action, IntPtr pEventData, uint EventDataSize)
        {
            if ((Action == wclCfgMgr.CM_NOTIFY_ACTION.CM_NOTIFY_ACTION_DEVICEINTERFACEARRIVAL) || (Action == wclCfgMgr.CM_NOTIFY_ACTION.CM_NOTIFY_ACTION_DEVICEINTERFACEREMOVAL))
            {
                IntPtr EventCode;
                // Arrival and removal get different wParam codes so WndProc can tell them apart
                // and set Arrived.
                if (Action == wclCfgMgr.CM_NOTIFY_ACTION.CM_NOTIFY_ACTION_DEVICEINTERFACEARRIVAL)
                    EventCode = new IntPtr(0x8000);
                else
                    EventCode = new IntPtr(0x8004);

                // Wraps the raw event pointer and size to read the interface class GUID and the
                // symbolic link.
                wclCfgMgr.CM_NOTIFY_EVENT_DATA Data = new wclCfgMgr.CM_NOTIFY_EVENT_DATA(pEventData, EventDataSize);

                uint CastSize = (uint)Marshal.SizeOf(typeof(wclUser32.DEV_BROADCAST_DEVICEINTERFACE));

                // If the allocation fails, the event is dropped without a message.
                IntPtr CastData = wclHelpers.AllocHGlobal((int)CastSize);
                if (CastData != IntPtr.Zero)
                {
                    wclUser32.DEV_BROADCAST_DEVICEINTERFACE DevIntf = new wclUser32.DEV_BROADCAST_DEVICEINTERFACE();
                    DevIntf.dbcc_size = CastSize;
                    DevIntf.dbcc_devicetype = wclUser32.DEV_BROADCAST_DEVICEINTERFACE_DEVICE;
                    DevIntf.dbcc_classguid = Data.ClassGuid;
                    DevIntf.dbcc_name = Data.SymbolicLink;

                    // fDeleteOld is false because the buffer was just allocated and holds no
                    // earlier structure.
                    Marshal.StructureToPtr(DevIntf, CastData, false);

                    // SendMessage blocks until WndProc has handled the message, so the buffer can
                    // be freed right after.
                    wclUser32.SendMessage(Context, wclUser32.WM_DEVICECHANGE, EventCode, CastData);

                    Marshal.FreeHGlobal(CastData);
                }
            }

            return 0;
        }

        /// <summary>
        /// Resets all cfgmgr32 state: it frees the library if it is loaded and clears every
        /// resolved pointer and the callback delegate. FCfgMgrDll being zero afterwards tells
        /// WndProc to use UnregisterDeviceNotification instead. It is used for setup in the
        /// constructor and for cleanup after a failed registration or on window destruction.
        /// </summary>
        private void InitCfgMgrPointers()
        {
            if (FCfgMgrDll != IntPtr.Zero)
            {
                wclWinAPI.FreeLibrary(FCfgMgrDll);
                FCfgMgrDll = IntPtr.Zero;
            }

            // The callback delegate is dropped only here, after any registration that could call
            // it has been undone.
            FCb = null;

            FCM_Register_Notification = null;
            FCM_Unregister_Notification = null;

            FCM_Locate_DevNode = null;
            FCM_Get_DevNode_Property = null;
        }

        /// <summary>
        /// Loads Powrprof.dll at most once (skipped while FPowerDll is set) and subscribes
        /// wclPowerStateChangedCallback to suspend and resume events. A missing export or a failed
        /// registration unwinds through UnregisterPowerChanges, and the broadcaster then works
        /// without power events; the constructor does not treat this as an error.
        /// </summary>
        private void RegisterPowerChanges()
        {
            if (FPowerDll == IntPtr.Zero)
            {
                FPowerDll = wclWinAPI.LoadLibrary("Powrprof.dll");
                if (FPowerDll != IntPtr.Zero)
                {
                    _PowerRegisterSuspendResumeNotification = (PPowerRegisterSuspendResumeNotification)wclWinAPI.GetProcAddress(FPowerDll, "PowerRegisterSuspendResumeNotification", typeof(PPowerRegisterSuspendResumeNotification));
                    _PowerUnregisterSuspendResumeNotification = (PPowerUnregisterSuspendResumeNotification)wclWinAPI.GetProcAddress(FPowerDll, "PowerUnregisterSuspendResumeNotification", typeof(PPowerUnregisterSuspendResumeNotification));

                    if ((_PowerUnregisterSuspendResumeNotification == null) || (_PowerRegisterSuspendResumeNotification == null))
                    {
                        UnregisterPowerChanges();
                        return;
                    }

                    // The delegate is held in FPowerCallback so it is not collected while the
                    // system holds its function pointer.
                    FPowerCallback = new PDEVICE_NOTIFY_CALLBACK_ROUTINE(wclPowerStateChangedCallback);

                    DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS Params = new DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS();
                    Params.Callback = FPowerCallback;
                    Params.Context = IntPtr.Zero;

                    // On success the handle is stored in FPowerReg, which UnregisterPowerChanges
                    // uses later.
                    uint Res = PowerRegisterSuspendResumeNotification(DEVICE_NOTIFY_CALLBACK, ref Params, ref FPowerReg);
                    if (Res != 0)
                    {
                        UnregisterPowerChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Undoes RegisterPowerChanges in reverse order: it unsubscribes if a registration handle
        /// exists, drops the pointers, then frees the library. It does nothing when the library was
        /// never loaded, so Dispose can call it in every case.
        /// </summary>
        private void UnregisterPowerChanges()
        {
            if (FPowerDll != IntPtr.Zero)
            {
                if (FPowerReg != IntPtr.Zero)
                {
                    PowerUnregisterSuspendResumeNotification(FPowerReg);
                    FPowerReg = IntPtr.Zero;

                    // The callback is released only after unregistering, once the system can no
                    // longer invoke it.
                    FPowerCallback = null;
                }

                _PowerRegisterSuspendResumeNotification = null;
                _PowerUnregisterSuspendResumeNotification = null;

                wclWinAPI.FreeLibrary(FPowerDll);
                FPowerDll = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Finds the device setup class GUID for a device instance ID through SetupAPI. It lists
        /// devices exposing interface class IntfClass, with DevName passed as the enumerator, and
        /// walks them by index until SetupDiEnumDeviceInfo fails. Each fetched instance ID is
        /// upper-cased and compared with DevName, which WndProc upper-cases when it can parse the
        /// name. Returns false and Guid.Empty when the list cannot be built or nothing matches.
        /// </summary>
        private bool GetDevClassSetupApi(Guid IntfClass, string DevName, out Guid DevClass)
        {
            DevClass = Guid.Empty;

            IntPtr Info = wclSetupApi.SetupDiGetClassDevs(ref IntfClass, DevName, IntPtr.Zero, wclSetupApi.DIGCF_ALLCLASSES | wclSetupApi.DIGCF_DEVICEINTERFACE);
            if (Info == wclWinAPI.INVALID_HANDLE_VALUE)
                return false;

            bool Res = false;
            int MemberIndex = 0;

            wclSetupApi.SP_DEVINFO_DATA DevInfo = new wclSetupApi.SP_DEVINFO_DATA();

            // cbSize must be set before enumerating; SetupAPI rejects the structure without it.
            DevInfo.cbSize = (uint)Marshal.SizeOf(typeof(wclSetupApi.SP_DEVINFO_DATA));

            while (wclSetupApi.SetupDiEnumDeviceInfo(Info, (uint)MemberIndex, ref DevInfo))
            {
                uint RequiredSize = 0;
                StringBuilder Instance = new StringBuilder(255);
                if (wclSetupApi.SetupDiGetDeviceInstanceId(Info, ref DevInfo, Instance, 510, ref RequiredSize))
                {
                    if (Instance.ToString().ToUpper() == DevName)
                    {
                        DevClass = DevInfo.ClassGuid;

                        Res = true;

                        break;
                    }
                }

                MemberIndex++;
            }

            // The list is destroyed on both the match and the no-match path.
            wclSetupApi.SetupDiDestroyDeviceInfoList(Info);

            return Res;
        }

        /// <summary>
        /// cfgmgr32 counterpart of GetDevClassSetupApi, used on IoT builds where ThreadProc
        /// resolved the pointers. It locates the devnode by instance ID, including phantom (not
        /// present) nodes so a removed device can still be found, then reads its class GUID
        /// property into a Guid-sized buffer. The result is true only when both calls return
        /// CR_SUCCESS.
        /// </summary>
        private bool GetDevClassCfgMgrApi(string DevName, out Guid DevClass)
        {
            DevClass = Guid.Empty;

            IntPtr PropertyData;

            // DataSize is passed by reference and tells the property call that the buffer holds
            // exactly one Guid.
            uint DataSize = (uint)Marshal.SizeOf(typeof(Guid));
            PropertyData = wclHelpers.AllocHGlobal((int)DataSize);
            if (PropertyData == IntPtr.Zero)
                return false;

            uint pdnDevInst;
            uint Status = FCM_Locate_DevNode(out pdnDevInst, DevName, CM_LOCATE_DEVNODE_PHANTOM);
            if (Status == wclCfgMgr.CR_SUCCESS)
            {
                uint PropertyType = 0;
                Status = FCM_Get_DevNode_Property(pdnDevInst, ref wclCfgMgr.DEVPKEY_Device_ClassGuid, ref PropertyType, PropertyData, ref DataSize, 0);
                if (Status == wclCfgMgr.CR_SUCCESS)
                {
                    DevClass = (Guid)Marshal.PtrToStructure(PropertyData, typeof(Guid));
                }
            }

            Marshal.FreeHGlobal(PropertyData);

            return Status == wclCfgMgr.CR_SUCCESS;
        }

        /// <summary>
        /// Window procedure installed by ThreadProc; it runs on the worker thread. WM_CLOSE, posted
        /// by Dispose, destroys the window. WM_DESTROY tears down notifications and ends the pump,
        /// and WM_DEVICECHANGE becomes a broadcast. Handled messages return zero, and other
        /// messages go to DefWindowProc.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, uint uMsg, IntPtr wParam, IntPtr lParam)
        {
            switch (uMsg)
            {
                case wclUser32.WM_CLOSE:
                    wclUser32.wclDestroyWindow(FWnd);
                    break;

                case wclUser32.WM_DESTROY:
                    // The registration is undone with the API that created it: a loaded cfgmgr32
                    // means CM_Register_Notification was used, otherwise
                    // RegisterDeviceNotification was.
                    if (FDevNotify != IntPtr.Zero)
                    {
                        if (FCfgMgrDll != IntPtr.Zero)
                        {
                            FCM_Unregister_Notification(FDevNotify);

                            InitCfgMgrPointers();
                        }
                        else
                            wclUser32.UnregisterDeviceNotification(FDevNotify);

                        FDevNotify = IntPtr.Zero;
                    }

                    // Restores the original window procedure before FWndProc is cleared, so the
                    // window never keeps a pointer to a delegate that may be collected.
                    wclUser32.SetWindowLong(FWnd, wclUser32.GWLP_WNDPROC, FOldWndProc);

                    FOldWndProc = IntPtr.Zero;
                    FWndProc = null;
                    FWnd = IntPtr.Zero;

                    // WM_QUIT makes GetMessage in ThreadProc return false, so the thread exits and
                    // the Join in Dispose returns.
                    wclUser32.PostQuitMessage(0);
                    break;

                case wclUser32.WM_DEVICECHANGE:
                    // Only arrival and remove-complete events are handled, and only for device
                    // interfaces; both registration paths deliver this header layout.
                    if ((wParam.ToInt32() == wclUser32.DBT_DEVICEARRIVAL) || (wParam.ToInt32() == wclUser32.DBT_DEVICEREMOVECOMPLETE))
                    {
                        wclUser32.DEV_BROADCAST_HDR Header = (wclUser32.DEV_BROADCAST_HDR)Marshal.PtrToStructure(lParam, typeof(wclUser32.DEV_BROADCAST_HDR));

                        if (Header.dbch_devicetype == wclUser32.DEV_BROADCAST_DEVICEINTERFACE_DEVICE)
                        {
                            wclUser32.DEV_BROADCAST_DEVICEINTERFACE Intf = (wclUser32.DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure(lParam, typeof(wclUser32.DEV_BROADCAST_DEVICEINTERFACE));

                            bool Arrived = wParam.ToInt32() == wclUser32.DBT_DEVICEARRIVAL;

                            Guid IntfGuid = Intf.dbcc_classguid;

                            // Turns the interface symbolic link into an upper-cased instance ID:
                            // it drops the 4-character prefix, cuts everything from the last '#',
                            // and swaps the remaining '#' for '\'. Example: \\?\ABC#DEF#123#{guid}
                            // becomes ABC#DEF#123#{guid}, then ABC#DEF#123, then ABC\DEF\123. A
                            // name with no '#' after the prefix keeps its case, and a name of 4
                            // characters or fewer is used as is.
                            string DevName = Intf.dbcc_name;
                            if (DevName.Length > 4)
                            {
                                DevName = DevName.Substring(4, DevName.Length - 4);
                                if (DevName.Length > 1)
                                {
                                    int I = DevName.LastIndexOf('#');
                                    if (I > -1)
                                    {
                                        DevName = DevName.Substring(0, I);
                                        DevName = DevName.Replace('#', '\\');

                                        DevName = DevName.ToUpper();
                                    }
                                }
                            }

                            //!search DevClass by DevName!
                            bool ClassResult = false;
                            Guid IntfClass;
                            // The class lookup uses the same API family as the registration; the
                            // SetupAPI path also filters by the interface class GUID.
                            if (wclOsVersion.IsWinIot)
                                ClassResult = GetDevClassCfgMgrApi(DevName, out IntfClass);
                            else
                                ClassResult = GetDevClassSetupApi(IntfGuid, DevName, out IntfClass);
                            // An event whose device class cannot be resolved is not broadcast.
                            if (ClassResult)
                            {
                                wclHardwareChangeMessage Message = new wclHardwareChangeMessage(IntfGuid, IntfClass, DevName, Arrived);

                                // Broadcast runs synchronously on the worker thread, and the
                                // message is released after Post has been called on every
                                // receiver.
                                Broadcast(Message);

                                Message.Release();
                            }
                        }
                    }
                    break;

                default:
                    return wclUser32.DefWindowProc(hwnd, uMsg, wParam, lParam);
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Body of the worker thread. It creates the hidden window, registers for device-interface
        /// notifications and subclasses the window, recording the outcome in FError. It then
        /// signals FThreadEvent so the waiting constructor can read FError. Only on success does it
        /// enter the message loop, which lasts until WM_DESTROY posts WM_QUIT; on failure the
        /// thread ends at once.
        /// </summary>
        private void ThreadProc()
        {
            FWnd = wclUser32.wclCreateWindow("WindowForMessage");
            if (FWnd == IntPtr.Zero)
                FError = wclMessages.wclMessageBroadcasterCreateWindowFailed;
            else
            {
                // On IoT builds cfgmgr32 is loaded at run time, and all four exports must resolve.
                // Otherwise no registration is attempted and FDevNotify stays zero.
                if (wclOsVersion.IsWinIot)
                {
                    FCfgMgrDll = wclWinAPI.LoadLibrary("cfgmgr32.dll");
                    if (FCfgMgrDll != IntPtr.Zero)
                    {
                        FCM_Register_Notification = (wclCfgMgr.PCM_Register_Notification)wclWinAPI.GetProcAddress(FCfgMgrDll, "CM_Register_Notification", typeof(wclCfgMgr.PCM_Register_Notification));
                        FCM_Unregister_Notification = (wclCfgMgr.PCM_Unregister_Notification)wclWinAPI.GetProcAddress(FCfgMgrDll, "CM_Unregister_Notification", typeof(wclCfgMgr.PCM_Unregister_Notification));

                        FCM_Locate_DevNode = (wclCfgMgr.PCM_Locate_DevNode)wclWinAPI.GetProcAddress(FCfgMgrDll, "CM_Locate_DevNodeW", typeof(wclCfgMgr.PCM_Locate_DevNode));
                        FCM_Get_DevNode_Property = (wclCfgMgr.PCM_Get_DevNode_Property)wclWinAPI.GetProcAddress(FCfgMgrDll, "CM_Get_DevNode_PropertyW", typeof(wclCfgMgr.PCM_Get_DevNode_Property));

                        if ((FCM_Register_Notification != null) && (FCM_Unregister_Notification != null) && (FCM_Locate_DevNode != null) && (FCM_Get_DevNode_Property != null))
                        {
                            wclCfgMgr.CM_NOTIFY_FILTER Filter = new wclCfgMgr.CM_NOTIFY_FILTER();

                            Filter.cbSize = (uint)Marshal.SizeOf(typeof(wclCfgMgr.CM_NOTIFY_FILTER));
                            Filter.Flags = wclCfgMgr.CM_NOTIFY_FILTER_FLAG_ALL_INTERFACE_CLASSES;

                            // Kept in FCb so the delegate stays reachable while cfgmgr32 may call
                            // it; FWnd is the context that DeviceChangeNotification forwards to.
                            FCb = new wclCfgMgr.PCM_NOTIFY_CALLBACK(DeviceChangeNotification);

                            if (FCM_Register_Notification(ref Filter, FWnd, FCb, out FDevNotify) != wclCfgMgr.CR_SUCCESS)
                                FDevNotify = IntPtr.Zero;
                        }

                        // Any failure leaves cfgmgr32 unloaded with FCfgMgrDll zero, which WndProc
                        // relies on later.
                        if (FDevNotify == IntPtr.Zero)
                            InitCfgMgrPointers();
                    }
                }
                else
                {
                    // A zeroed interface filter with DEVICE_NOTIFY_ALL_INTERFACE_CLASSES requests
                    // events from every interface class; the filter buffer is freed right after
                    // the call.
                    wclUser32.DEV_BROADCAST_DEVICEINTERFACE NotificationFilter = new wclUser32.DEV_BROADCAST_DEVICEINTERFACE();

                    NotificationFilter.dbcc_size = (uint)Marshal.SizeOf(NotificationFilter);
                    NotificationFilter.dbcc_devicetype = wclUser32.DEV_BROADCAST_DEVICEINTERFACE_DEVICE;

                    IntPtr Filter = wclHelpers.AllocHGlobal(Marshal.SizeOf(NotificationFilter));
                    if (Filter == IntPtr.Zero)
                        FError = wclMessages.MemoryError;
                    else
                    {
                        Marshal.StructureToPtr(NotificationFilter, Filter, false);

                        FDevNotify = wclUser32.RegisterDeviceNotification(FWnd, Filter, wclUser32.DEVICE_NOTIFY_ALL_INTERFACE_CLASSES);

                        Marshal.FreeHGlobal(Filter);
                    }

                }

                // A window without a registration has no use, so it is destroyed. It has not been
                // subclassed yet, so the teardown in WndProc does not run.
                if (FDevNotify == IntPtr.Zero)
                {
                    wclUser32.wclDestroyWindow(FWnd);
                    FWnd = IntPtr.Zero;

                    FError = wclMessages.wclMessageBroadcasterRegisterNotificationFailed;
                }
                else
                {
                    FWndProc = new wclUser32.WindowProc(WndProc);

                    // Subclassing happens only after registration succeeds; FWndProc keeps the
                    // delegate alive, and FOldWndProc is restored on WM_DESTROY.
                    FOldWndProc = wclUser32.SetWindowLong(FWnd, wclUser32.GWLP_WNDPROC, Marshal.GetFunctionPointerForDelegate(FWndProc));

                    FError = wclMessages.Success;
                }
            }

            // Signalled in every outcome, so the constructor's unlimited wait always ends.
            wclWinAPI.SetEvent(FThreadEvent);

            if (FError == wclMessages.Success)
            {
                wclUser32.MSG Msg;

                // Pumps messages for the hidden window until WM_QUIT arrives.
                while (wclUser32.GetMessage(out Msg, IntPtr.Zero, 0, 0))
                {
                    wclUser32.TranslateMessage(ref Msg);
                    wclUser32.DispatchMessage(ref Msg);
                }
            }
        }

        /// <summary>
        /// Adds a receiver once and rejects one already in the list, so RefCnt in Subscribe counts
        /// each receiver once.
        /// </summary>
        private int InternalSubscribe(wclMessageReceiver Receiver)
        {
            lock (FReceiversCS)
            {
                if (FReceivers.IndexOf(Receiver) > -1)
                    return wclMessages.wclMessageBroadcasterSubscribeFailed;

                FReceivers.Add(Receiver);

                return wclMessages.Success;
            }
        }

        /// <summary>
        /// Fails for a receiver that was never subscribed, so Unsubscribe leaves RefCnt unchanged
        /// in that case.
        /// </summary>
        private int InternalUnsubscribe(wclMessageReceiver Receiver)
        {
            lock (FReceiversCS)
            {
                int I = FReceivers.IndexOf(Receiver);
                if (I == -1)
                    return wclMessages.wclMessageBroadcasterUnsubscribeFailed;

                FReceivers.RemoveAt(I);

                return wclMessages.Success;
            }
        }

        /// <summary>
        /// Called with the mutex held; the returned FError tells Subscribe whether the thread and
        /// window came up.
        /// </summary>
        private static int CreateBroadcaster()
        {
            Broadcaster = new wclMessageBroadcaster();

            return Broadcaster.FError;
        }

        /// <summary>
        /// Disposes and clears the singleton. Callers hold the mutex, so the worker thread is
        /// joined while the mutex is held.
        /// </summary>
        private static void DeleteBroadcaster()
        {
            Broadcaster.Dispose();
            Broadcaster = null;
        }

        /// <summary>
        /// Registers a receiver with the shared broadcaster and creates the broadcaster on first
        /// use. A successful subscription adds one to RefCnt. A duplicate subscribe fails without
        /// changing the count, and a broadcaster just created that ends up with no references is
        /// torn down again.
        /// </summary>
        internal static int Subscribe(wclMessageReceiver Receiver)
        {
            if (Receiver == null)
                return wclMessages.ParameterError;

            // The named mutex serialises all access to Broadcaster and RefCnt. Each static method
            // opens it, waits with no time limit, and closes its handle before returning.
            IntPtr Mutex = wclHelpers.CreateMutex(WCL_MESSAGE_BROADCASTER_MUTEX, true, false);
            if (Mutex == IntPtr.Zero)
                return wclMessages.wclMessageBroadcasterMutexFailed;

            int Res = wclMessages.Success;

            wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

            if (Broadcaster == null)
            {
                Res = CreateBroadcaster();

                if (Res != wclMessages.Success)
                    DeleteBroadcaster();
            }

            if (Res == wclMessages.Success)
            {
                Res = Broadcaster.InternalSubscribe(Receiver);

                if (Res == wclMessages.Success)
                    RefCnt++;
                else
                {
                    // A zero count here means this call created the broadcaster, so the unused
                    // instance is disposed.
                    if (RefCnt == 0)
                        DeleteBroadcaster();
                }
            }

            wclWinAPI.ReleaseMutex(Mutex);

            wclWinAPI.CloseHandle(Mutex);

            return Res;
        }

        /// <summary>
        /// Removes a receiver and drops its reference. When the count reaches zero, the singleton
        /// is detached under the mutex but disposed after the mutex is released, so the thread join
        /// does not keep other callers blocked.
        /// </summary>
        internal static int Unsubscribe(wclMessageReceiver Receiver)
        {
            if (Receiver == null)
                return wclMessages.ParameterError;

            IntPtr Mutex = wclHelpers.CreateMutex(WCL_MESSAGE_BROADCASTER_MUTEX, true, false);
            if (Mutex == IntPtr.Zero)
                return wclMessages.wclMessageBroadcasterMutexFailed;

            int Res = wclMessages.Success;
            wclMessageBroadcaster ToDelete = null;

            wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

            // If Broadcaster is set but the count is not positive, the count is reset to 1 and an
            // error is returned without removing the receiver.
            if (Broadcaster == null)
                Res = BROADCASTER_NOT_CREATED;
            else
                if (RefCnt <= 0)
                {
                    RefCnt = 1;
                    Res = BROADCASTER_INVALID_REF_COUNT;
                }
                else
                {
                    Res = Broadcaster.InternalUnsubscribe(Receiver);
                    if (Res == wclMessages.Success)
                    {
                        RefCnt--;
                        if (RefCnt == 0)
                        {
                            ToDelete = Broadcaster;
                            Broadcaster = null;
                        }
                    }

                }

            wclWinAPI.ReleaseMutex(Mutex);

            wclWinAPI.CloseHandle(Mutex);

            if (ToDelete != null)
                ToDelete.Dispose();

            return Res;
        }

        /// <summary>
        /// Calls Post on each receiver while holding FReceiversCS, so subscription changes wait
        /// until the whole list has been served.
        /// </summary>
        private void InternalBroadcast(wclMessage Message)
        {
            lock (FReceiversCS)
            {
                foreach (wclMessageReceiver Receiver in FReceivers)
                    Receiver.Post(Message, false);
            }
        }

        /// <summary>
        /// skApc mode: an alertable zero-length SleepEx runs queued APCs. The loop repeats while
        /// APCs keep completing and stops at the first sleep that runs none.
        /// </summary>
        private void InternalProcessApcMessages()
        {
            uint Status;
            do
            {
                Status = wclWinAPI.SleepEx(0, true);
            } while(Status == wclWinAPI.WAIT_IO_COMPLETION);
        }

        private void InternalProcessThreadMessages()
        {
            // do nothing since the thread calling this method will do the processing
        }

        /// <summary>
        /// skMessages mode: picks the receivers created on the calling thread (FThreadId) and
        /// drains each one's window queue with PeekMessage. The snapshot is taken under the lock
        /// and dispatching happens outside it, so handlers that subscribe or unsubscribe do not
        /// change the list being enumerated.
        /// </summary>
        private void InternalProcessWindowsMessages()
        {
            List<wclMessageReceiver> Receivers = new List<wclMessageReceiver>();

            lock (FReceiversCS)
            {
                foreach (wclMessageReceiver Receiver in FReceivers)
                {
                    if (Receiver.FThreadId == Thread.CurrentThread.ManagedThreadId)
                        Receivers.Add(Receiver);
                }
            }

            if (Receivers.Count > 0)
            {
                foreach (wclMessageReceiver Receiver in Receivers)
                {
                    IntPtr Wnd = Receiver.FWnd;
                    wclUser32.MSG Msg;
                    while (wclUser32.PeekMessage(out Msg, Wnd, 0, 0, wclUser32.PM_REMOVE))
                    {
                        wclUser32.TranslateMessage(ref Msg);
                        wclUser32.DispatchMessage(ref Msg);
                    }
                }
            }

            Receivers.Clear();
            Receivers = null;
        }

        /// <summary>
        /// Selects the pump for the current SyncMethod; an unknown mode does nothing.
        /// </summary>
        private void InternalProcessMessages()
        {
            switch (GetSyncMethod())
            {
                case wclMessageSynchronizationKind.skApc:
                    InternalProcessApcMessages();
                    break;

                case wclMessageSynchronizationKind.skThread:
                    InternalProcessThreadMessages();
                    break;

                case wclMessageSynchronizationKind.skMessages:
                    InternalProcessWindowsMessages();
                    break;
            }
        }

        /// <summary>
        /// skMessages wait: polls Event alertably with a zero timeout and pumps the caller's
        /// receiver windows between polls, until the event fires or Timeout elapses. Elapsed time
        /// uses unsigned subtraction, so a GetTickCount wrap still gives the right value: a start
        /// of 0xFFFFFF00 and a current tick of 0x00000100 give 0x200, that is 512 ms.
        /// </summary>
        private int InternalWaitWindowsMessages(IntPtr Event, uint Timeout)
        {
            uint StartTime = wclWinAPI.GetTickCount();
            while (true)
            {
                uint Status = wclWinAPI.WaitForSingleObjectEx(Event, 0, true);

                if (Status == wclWinAPI.WAIT_OBJECT_0)
                    return wclMessages.Success;
                else
                    if ((Status == wclWinAPI.WAIT_TIMEOUT) || (Status == wclWinAPI.WAIT_IO_COMPLETION))
                    {
                        //#158117 - need to check the timeout since the event maybe signaled faster than the timeout and this loop would never time out
                        uint CurrentTick = wclWinAPI.GetTickCount();
                        uint ElapsedTime = CurrentTick - StartTime;
                        if ((ElapsedTime >= Timeout))
                            return BROADCASTER_WAIT_TIMEOUT;

                        InternalProcessWindowsMessages();
                    }
                    else
                        return BROADCASTER_WAIT_FAILED;
            }
        }

        /// <summary>
        /// skThread wait: a plain wait that is not alertable, with its result mapped to the
        /// broadcaster's status codes.
        /// </summary>
        private int InternalWaitThread(IntPtr Event, uint Timeout)
        {
            uint Status = wclWinAPI.WaitForSingleObject(Event, Timeout);

            if (Status == wclWinAPI.WAIT_OBJECT_0)
                return wclMessages.Success;
            else
                if (Status == wclWinAPI.WAIT_TIMEOUT)
                    return BROADCASTER_WAIT_TIMEOUT;
                else
                    return BROADCASTER_WAIT_FAILED;
        }

        /// <summary>
        /// skApc wait: an alertable wait, so queued APCs run. Each APC completion restarts the wait
        /// with the full Timeout, so the total time can exceed Timeout.
        /// </summary>
        private int InternalWaitApcMessages(IntPtr Event, uint Timeout)
        {
            while (true)
            {
                uint Status = wclWinAPI.WaitForSingleObjectEx(Event, Timeout, true);

                if (Status == wclWinAPI.WAIT_OBJECT_0)
                    return wclMessages.Success;
                else
                {
                    if (Status == wclWinAPI.WAIT_IO_COMPLETION)
                        continue;
                    else
                    {
                        if (Status == wclWinAPI.WAIT_TIMEOUT)
                            return BROADCASTER_WAIT_TIMEOUT;
                        else
                            return BROADCASTER_WAIT_FAILED;
                    }
                }
            }
        }

        /// <summary>
        /// Rejects a zero handle, then picks the wait strategy that matches SyncMethod.
        /// </summary>
        private int InternalWait(IntPtr Event, uint Timeout)
        {
            if (Event == IntPtr.Zero)
                return wclMessages.ParameterError;

            switch (wclMessageBroadcaster.GetSyncMethod())
            {
                case wclMessageSynchronizationKind.skApc:
                    return InternalWaitApcMessages(Event, Timeout);

                case wclMessageSynchronizationKind.skThread:
                    return InternalWaitThread(Event, Timeout);

                case wclMessageSynchronizationKind.skMessages:
                    return InternalWaitWindowsMessages(Event, Timeout);

                default:
                    {
                        //!NOTE: should NEVER get here!!
                        return BROADCASTER_UNKNOWN_SYNC_METHOD;
                    }
            }
        }

        /// <summary>
        /// Stops the worker thread: it unsubscribes from power events and posts WM_CLOSE, so
        /// WndProc destroys the window and posts WM_QUIT, then joins the thread. The join is
        /// skipped when Dispose runs on the worker thread itself, which happens when a Broadcast
        /// from WndProc drops the last reference; joining there would wait on itself. The receiver
        /// list is cleared only on explicit disposal, and FDisposed makes repeated calls do
        /// nothing.
        /// </summary>
        private void Dispose(bool Disposing)
        {
            // check to see if Dispose has already been called
            if (!FDisposed)
            {
                if (FThread != null)
                {
                    UnregisterPowerChanges();

                    wclUser32.PostMessage(FWnd, wclUser32.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);

                    if (Thread.CurrentThread != FThread)
                        FThread.Join();
                    FThread = null;
                }

                // If disposing equals true, dispose all managed
                // and unmanaged resources.

                if (Disposing)
                {
                    // Dispose managed resources.

                    FReceiversCS = null;

                    FReceivers.Clear();
                    FReceivers = null;
                }

                // Note disposing has been done.
                FDisposed = true;
            }
        }

        /// <summary>
        /// Starts the worker thread and blocks until ThreadProc signals FThreadEvent, so on return
        /// FError reports whether the window and device registration succeeded. Power notifications
        /// are registered only after that success. Failure is reported only through FError, and
        /// Subscribe disposes the failed instance.
        /// </summary>
        public wclMessageBroadcaster()
        {
            FDisposed = false;

            FReceivers = new List<wclMessageReceiver>();
            FReceiversCS = new Object();

            //cfgmgr32
            FCfgMgrDll = IntPtr.Zero;
            // FCfgMgrDll is already zero here, so this only clears the pointers.
            InitCfgMgrPointers();
            FDevNotify = IntPtr.Zero;

            //power
            FPowerDll = IntPtr.Zero;
            FPowerReg = IntPtr.Zero;
            FPowerCallback = null;

            //thread
            FWndProc = null;
            FOldWndProc = IntPtr.Zero;

            // A manual-reset event, created unsignalled, used once for the startup handshake and
            // closed before the constructor returns.
            FThreadEvent = wclWinAPI.CreateEvent(IntPtr.Zero, true, false, null);
            if (FThreadEvent == IntPtr.Zero)
            {
                FError = wclMessages.wclMessageBroadcasterCreateEventFailed;

                return;
            }

            FError = wclMessages.Success;

            try
            {
                FThread = new Thread(new ThreadStart(this.ThreadProc));
            }
            catch
            {
                FThread = null;
            }

            if (FThread == null)
                FError = wclMessages.wclMessageBroadcasterCreateThreadFailed;
            else
            {
                FThread.Start();

                wclWinAPI.WaitForSingleObject(FThreadEvent, 0xFFFFFFFF);

                if (FError != wclMessages.Success)
                {
                    // On failure ThreadProc skips the message loop, so the thread ends by itself
                    // and Join returns promptly.
                    FThread.Join();
                    FThread = null;
                }
                else
                    RegisterPowerChanges();
            }

            // By now the thread has signalled or was never started, so the handle is no longer
            // needed.
            wclWinAPI.CloseHandle(FThreadEvent);

            FThreadEvent = IntPtr.Zero;
        }

        /// <summary>
        /// Finalizer path: stops the thread but leaves the managed fields alone.
        /// </summary>
        ~wclMessageBroadcaster()
        {
            Dispose(false);
        }

        #region IDisposable Members
        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Delivers a message to every subscriber. The mutex is held only to take and later drop a
        /// temporary reference, so the fan-out runs unlocked while the reference keeps the instance
        /// from being disposed. If the last subscriber left in the meantime, this call does the
        /// disposal. Returns BROADCASTER_NOT_CREATED when nothing is subscribed.
        /// </summary>
        public static int Broadcast(wclMessage Message)
        {
            if (Message == null)
                return wclMessages.ParameterError;

            IntPtr Mutex = wclHelpers.CreateMutex(WCL_MESSAGE_BROADCASTER_MUTEX, true, false);
            if (Mutex == IntPtr.Zero)
                return wclMessages.wclMessageBroadcasterMutexFailed;

            int Res = wclMessages.Success;

            wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

            if (Broadcaster == null)
                Res = BROADCASTER_NOT_CREATED;
            else
                RefCnt++;

            wclWinAPI.ReleaseMutex(Mutex);

            if (Res == wclMessages.Success)
            {
                // Broadcaster is read without the mutex; the reference taken above keeps it from
                // being cleared meanwhile.
                Broadcaster.InternalBroadcast(Message);

                wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

                wclMessageBroadcaster ToDelete = null;

                RefCnt--;
                if (RefCnt == 0)
                {
                    ToDelete = Broadcaster;
                    Broadcaster = null;
                }

                wclWinAPI.ReleaseMutex(Mutex);

                if (ToDelete != null)
                    ToDelete.Dispose();
            }

            wclWinAPI.CloseHandle(Mutex);

            return Res;
        }

        /// <summary>
        /// Lets a receiver's thread run pending deliveries according to SyncMethod. It follows the
        /// same pattern as Broadcast: take a reference, work unlocked, drop the reference.
        /// </summary>
        public static int ProcessMessages()
        {
            IntPtr Mutex = wclHelpers.CreateMutex(WCL_MESSAGE_BROADCASTER_MUTEX, true, false);
            if (Mutex == IntPtr.Zero)
                return wclMessages.wclMessageBroadcasterMutexFailed;

            int Res = BROADCASTER_NOT_CREATED;

            wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

            if (Broadcaster != null)
            {
                RefCnt++;
                Res = wclMessages.Success;
            }

            wclWinAPI.ReleaseMutex(Mutex);

            if (Res == wclMessages.Success)
            {
                Broadcaster.InternalProcessMessages();

                wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

                wclMessageBroadcaster ToDelete = null;

                RefCnt--;
                if (RefCnt == 0)
                {
                    ToDelete = Broadcaster;
                    Broadcaster = null;
                }

                wclWinAPI.ReleaseMutex(Mutex);

                if (ToDelete != null)
                    ToDelete.Dispose();
            }

            wclWinAPI.CloseHandle(Mutex);

            return Res;
        }

        /// <summary>
        /// Waits up to Timeout milliseconds for Event while still delivering messages to the
        /// calling thread according to SyncMethod; 0xFFFFFFFF means no limit. It holds the same
        /// kind of temporary reference as Broadcast and returns BROADCASTER_NOT_CREATED without
        /// waiting when no broadcaster exists.
        /// </summary>
        public static int Wait(IntPtr Event, uint Timeout)
        {
            IntPtr Mutex = wclHelpers.CreateMutex(WCL_MESSAGE_BROADCASTER_MUTEX, true, false);
            if (Mutex == IntPtr.Zero)
                return wclMessages.wclMessageBroadcasterMutexFailed;

            int Res = BROADCASTER_NOT_CREATED;

            wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

            if (Broadcaster != null)
            {
                RefCnt++;
                Res = wclMessages.Success;
            }

            wclWinAPI.ReleaseMutex(Mutex);

            if (Res == wclMessages.Success)
            {
                Res = Broadcaster.InternalWait(Event, Timeout);

                wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

                wclMessageBroadcaster ToDelete = null;

                RefCnt--;
                if (RefCnt == 0)
                {
                    ToDelete = Broadcaster;
                    Broadcaster = null;
                }

                wclWinAPI.ReleaseMutex(Mutex);

                if (ToDelete != null)
                    ToDelete.Dispose();
            }

            wclWinAPI.CloseHandle(Mutex);

            return Res;
        }

        /// <summary>
        /// The overloads forward to the IntPtr form, turning a WaitHandle into its native handle
        /// and using 0xFFFFFFFF as the default timeout.
        /// </summary>
        public static int Wait(System.Threading.WaitHandle Event, uint Timeout)
        {
            return Wait(Event.SafeWaitHandle.DangerousGetHandle(), Timeout);
        }

        public static int Wait(IntPtr Event)
        {
            return Wait(Event, 0xFFFFFFFF);
        }

        public static int Wait(System.Threading.WaitHandle Event)
        {
            return Wait(Event.SafeWaitHandle.DangerousGetHandle(), 0xFFFFFFFF);
        }


        /// <summary>
        /// Read without the mutex; SetSyncMethod changes the value only while no broadcaster
        /// exists.
        /// </summary>
        public static wclMessageSynchronizationKind GetSyncMethod()
        {
            return SyncMethod;
        }

        /// <summary>
        /// Refuses the change while a broadcaster exists, so every receiver and wait within one
        /// broadcaster's lifetime uses the same mode.
        /// </summary>
        public static int SetSyncMethod(wclMessageSynchronizationKind Kind)
        {
            IntPtr Mutex = wclHelpers.CreateMutex(WCL_MESSAGE_BROADCASTER_MUTEX, true, false);
            if (Mutex == IntPtr.Zero)
                return wclMessages.wclMessageBroadcasterMutexFailed;

            int Res = wclMessages.Success;

            wclWinAPI.WaitForSingleObject(Mutex, 0xFFFFFFFF);

            if (Broadcaster != null)
                Res = wclMessages.wclMessageBroadcasterSetSyncMethodFailed;
            else
                SyncMethod = Kind;

            wclWinAPI.ReleaseMutex(Mutex);

            wclWinAPI.CloseHandle(Mutex);

            return Res;
        }


        #region Private

        #region PowerManagement
        /// <summary>
        /// Native subscribe-parameters layout: a callback pointer followed by a context value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS
        {
            [MarshalAs(UnmanagedType.FunctionPtr)]
            public PDEVICE_NOTIFY_CALLBACK_ROUTINE Callback;
            [MarshalAs(UnmanagedType.SysInt)]
            public IntPtr Context;
        }

        /// <summary>
        /// Signature the system calls for each suspend or resume event; stdcall matches the native
        /// callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U4)]
        private delegate uint PDEVICE_NOTIFY_CALLBACK_ROUTINE([In, MarshalAs(UnmanagedType.SysInt)] IntPtr Context, [In, MarshalAs(UnmanagedType.U4)] uint Type, [In, MarshalAs(UnmanagedType.SysInt)] IntPtr Setting);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U4)]
        private delegate uint PPowerRegisterSuspendResumeNotification([In, MarshalAs(UnmanagedType.U4)] uint Flags, [In] ref DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS Recipient, [In, Out, MarshalAs(UnmanagedType.SysInt)] ref IntPtr RegistrationHandle);
        /// <summary>
        /// Resolved from Powrprof.dll at run time; null when the export is missing or the library
        /// is unloaded.
        /// </summary>
        private PPowerRegisterSuspendResumeNotification _PowerRegisterSuspendResumeNotification;

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U4)]
        private delegate uint PPowerUnregisterSuspendResumeNotification([In, MarshalAs(UnmanagedType.SysInt)] IntPtr RegistrationHandle);
        private PPowerUnregisterSuspendResumeNotification _PowerUnregisterSuspendResumeNotification;
        #endregion

        /// <summary>
        /// Name of the mutex shared by all static entry points.
        /// </summary>
        private const string WCL_MESSAGE_BROADCASTER_MUTEX = "WCL_MESSAGE_BROADCASTER_MUTEX";

        private const uint DEVICE_NOTIFY_CALLBACK = 2;

        private const uint CM_LOCATE_DEVNODE_PHANTOM = 1;

        /// <summary>
        /// Broadcaster-specific status codes returned alongside the wclMessages codes.
        /// </summary>
        private const int BROADCASTER_NOT_CREATED = 73735;
        private const int BROADCASTER_INVALID_REF_COUNT = 73736;
        private const int BROADCASTER_UNKNOWN_SYNC_METHOD = 73738;
        private const int BROADCASTER_WAIT_TIMEOUT = 73739;
        private const int BROADCASTER_WAIT_FAILED = 73740;

        /// <summary>
        /// Process-wide singleton, created by Subscribe and cleared when RefCnt reaches zero.
        /// </summary>
        private static wclMessageBroadcaster Broadcaster;
        /// <summary>
        /// Subscribed receivers plus in-flight Broadcast, ProcessMessages and Wait calls; changed
        /// only under the mutex.
        /// </summary>
        private static int RefCnt;

        /// <summary>
        /// Set once Dispose has run, so later calls do nothing.
        /// </summary>
        private bool FDisposed;
        private List<wclMessageReceiver> FReceivers;
        private Object FReceiversCS;

        //cfgmgr32
        private IntPtr FCfgMgrDll;

        /// <summary>
        /// The delegates below are valid only while FCfgMgrDll is loaded; FCb keeps the
        /// notification callback reachable.
        /// </summary>
        private wclCfgMgr.PCM_NOTIFY_CALLBACK FCb;
        private wclCfgMgr.PCM_Register_Notification FCM_Register_Notification;
        private wclCfgMgr.PCM_Unregister_Notification FCM_Unregister_Notification;

        private wclCfgMgr.PCM_Locate_DevNode FCM_Locate_DevNode;
        private wclCfgMgr.PCM_Get_DevNode_Property FCM_Get_DevNode_Property;

        /// <summary>
        /// Handle from whichever device-notification API was used; zero means not registered.
        /// </summary>
        private IntPtr FDevNotify;

        //power
        private IntPtr FPowerDll;
        /// <summary>
        /// Power registration handle, and the delegate kept alive for it.
        /// </summary>
        private IntPtr FPowerReg;
        private PDEVICE_NOTIFY_CALLBACK_ROUTINE FPowerCallback;

        //thread
        private Thread FThread;
        /// <summary>
        /// Startup handshake event, zero outside the constructor.
        /// </summary>
        private IntPtr FThreadEvent;
        /// <summary>
        /// Hidden window owned by the worker thread; FOldWndProc holds its original procedure,
        /// restored on WM_DESTROY.
        /// </summary>
        private IntPtr FWnd;
        private IntPtr FOldWndProc;
        private wclUser32.WindowProc FWndProc;

        /// <summary>
        /// Outcome of construction, written by ThreadProc before it signals FThreadEvent.
        /// </summary>
        private int FError;

        /// <summary>
        /// Mode used by Wait and ProcessMessages, changed through SetSyncMethod.
        /// </summary>
        internal static wclMessageSynchronizationKind SyncMethod;
        #endregion
    }
}
