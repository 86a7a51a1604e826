using System;
using System.Runtime.InteropServices;

namespace wclCommon
{
    /// <summary>
    /// kernel32 functions (Windows only).
    /// </summary>
    internal static class wclWinAPI
    {
        internal static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        internal const uint WAIT_OBJECT_0 = 0;
        internal const uint WAIT_IO_COMPLETION = 0xC0;
        internal const uint WAIT_TIMEOUT = 0x102;

        internal const uint THREAD_SET_CONTEXT = 0x10;

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void PAPCFUNC(IntPtr Data);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr LoadLibrary(string FileName);

        [DllImport("kernel32.dll")]
        internal static extern bool FreeLibrary(IntPtr Module);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress")]
        private static extern IntPtr GetProcAddress(IntPtr Module, string ProcName);

        // The export as a delegate of DelegateType, or null when the module does not have it.
        internal static Delegate GetProcAddress(IntPtr Module, string ProcName, Type DelegateType)
        {
            IntPtr Proc = GetProcAddress(Module, ProcName);
            return Proc == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(Proc, DelegateType);
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, string Name);

        [DllImport("kernel32.dll")]
        internal static extern bool SetEvent(IntPtr Event);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateMutex(IntPtr MutexAttributes, bool InitialOwner, string Name);

        [DllImport("kernel32.dll")]
        internal static extern bool ReleaseMutex(IntPtr Mutex);

        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr Handle);

        [DllImport("kernel32.dll")]
        internal static extern uint WaitForSingleObject(IntPtr Handle, uint Milliseconds);

        [DllImport("kernel32.dll")]
        internal static extern uint WaitForSingleObjectEx(IntPtr Handle, uint Milliseconds, bool Alertable);

        [DllImport("kernel32.dll")]
        internal static extern uint SleepEx(uint Milliseconds, bool Alertable);

        [DllImport("kernel32.dll")]
        internal static extern uint GetTickCount();

        [DllImport("kernel32.dll")]
        internal static extern uint GetCurrentThreadId();

        [DllImport("kernel32.dll")]
        internal static extern IntPtr OpenThread(uint DesiredAccess, bool InheritHandle, uint ThreadId);

        [DllImport("kernel32.dll")]
        internal static extern uint QueueUserAPC(PAPCFUNC Apc, IntPtr Thread, IntPtr Data);
    }
}
