using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace wclCommon
{
    internal static class wclHelpers
    {
        // IntPtr.Zero when the memory cannot be had.
        internal static IntPtr AllocHGlobal(int Size)
        {
            try
            {
                return Marshal.AllocHGlobal(Size);
            }
            catch (OutOfMemoryException)
            {
                return IntPtr.Zero;
            }
        }

        // A named mutex; PerProcess makes the name this process's own. IntPtr.Zero on failure.
        internal static IntPtr CreateMutex(string Name, bool PerProcess, bool InitialOwner)
        {
            if (PerProcess)
                Name = Name + "_" + Process.GetCurrentProcess().Id.ToString();
            return wclWinAPI.CreateMutex(IntPtr.Zero, InitialOwner, Name);
        }
    }
}
