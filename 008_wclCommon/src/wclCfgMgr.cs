using System;
using System.Runtime.InteropServices;

namespace wclCommon
{
    /// <summary>
    /// cfgmgr32 notification types; the broadcaster loads the functions from cfgmgr32.dll (Windows only).
    /// </summary>
    internal static class wclCfgMgr
    {
        internal const uint CR_SUCCESS = 0;
        internal const uint CM_NOTIFY_FILTER_FLAG_ALL_INTERFACE_CLASSES = 1;

        internal enum CM_NOTIFY_ACTION { CM_NOTIFY_ACTION_DEVICEINTERFACEARRIVAL = 0, CM_NOTIFY_ACTION_DEVICEINTERFACEREMOVAL = 1 };

        [StructLayout(LayoutKind.Sequential)]
        internal struct DEVPROPKEY
        {
            public Guid fmtid;
            public uint pid;
        }

        // Not readonly: it is passed by ref.
        internal static DEVPROPKEY DEVPKEY_Device_ClassGuid = new DEVPROPKEY { fmtid = new Guid("4340a6c5-93fa-4706-972c-7b648008a5a7"), pid = 10 };

        // FilterType 0 (device interface) and a 400-byte union make up the native 416 bytes.
        [StructLayout(LayoutKind.Sequential, Size = 416)]
        internal struct CM_NOTIFY_FILTER
        {
            public uint cbSize;
            public uint Flags;
            public uint FilterType;
            public uint Reserved;
        }

        // The device-interface part of the native event data: FilterType, Reserved, ClassGuid, SymbolicLink.
        internal class CM_NOTIFY_EVENT_DATA
        {
            public Guid ClassGuid;
            public string SymbolicLink;

            public CM_NOTIFY_EVENT_DATA(IntPtr Data, uint Size)
            {
                ClassGuid = (Guid)Marshal.PtrToStructure(Data + 8, typeof(Guid));
                SymbolicLink = Marshal.PtrToStringUni(Data + 24, ((int)Size - 24) / 2).TrimEnd('\0');
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate uint PCM_NOTIFY_CALLBACK(IntPtr hNotify, IntPtr Context, CM_NOTIFY_ACTION Action, IntPtr EventData, uint EventDataSize);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate uint PCM_Register_Notification(ref CM_NOTIFY_FILTER Filter, IntPtr Context, PCM_NOTIFY_CALLBACK Callback, out IntPtr NotifyContext);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate uint PCM_Unregister_Notification(IntPtr NotifyContext);

        [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        internal delegate uint PCM_Locate_DevNode(out uint DevInst, string DeviceID, uint Flags);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        internal delegate uint PCM_Get_DevNode_Property(uint DevInst, ref DEVPROPKEY PropertyKey, ref uint PropertyType, IntPtr PropertyBuffer, ref uint PropertyBufferSize, uint Flags);
    }
}
