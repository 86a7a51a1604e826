using System;
using System.Runtime.InteropServices;

namespace wclCommon
{
    /// <summary>
    /// user32 functions, messages and structures (Windows only).
    /// </summary>
    internal static class wclUser32
    {
        internal const uint WM_DESTROY = 0x0002;
        internal const uint WM_CLOSE = 0x0010;
        internal const uint WM_DEVICECHANGE = 0x0219;

        internal const int GWLP_WNDPROC = -4;
        internal const uint PM_REMOVE = 1;

        internal const int DBT_DEVICEARRIVAL = 0x8000;
        internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        internal const uint DEV_BROADCAST_DEVICEINTERFACE_DEVICE = 5;
        internal const uint DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4;

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate IntPtr WindowProc(IntPtr hwnd, uint uMsg, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        internal struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int ptX;
            public int ptY;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct DEV_BROADCAST_HDR
        {
            public uint dbch_size;
            public uint dbch_devicetype;
            public uint dbch_reserved;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public uint dbcc_size;
            public uint dbcc_devicetype;
            public uint dbcc_reserved;
            public Guid dbcc_classguid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcc_name;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint RegisterWindowMessage(string Name);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(uint ExStyle, string ClassName, string WindowName, uint Style,
            int X, int Y, int Width, int Height, IntPtr Parent, IntPtr Menu, IntPtr Instance, IntPtr Param);

        // A hidden window of the system STATIC class; the callers put their own window procedure on it.
        internal static IntPtr wclCreateWindow(string Name)
        {
            return CreateWindowEx(0, "STATIC", Name, 0, 0, 0, 0, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        [DllImport("user32.dll", EntryPoint = "DestroyWindow")]
        internal static extern bool wclDestroyWindow(IntPtr Wnd);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern IntPtr SetWindowLong32(IntPtr Wnd, int Index, IntPtr NewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        private static extern IntPtr SetWindowLongPtr64(IntPtr Wnd, int Index, IntPtr NewLong);

        // SetWindowLongPtr exists only in 64-bit user32.
        internal static IntPtr SetWindowLong(IntPtr Wnd, int Index, IntPtr NewLong)
        {
            return IntPtr.Size == 8 ? SetWindowLongPtr64(Wnd, Index, NewLong) : SetWindowLong32(Wnd, Index, NewLong);
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr DefWindowProc(IntPtr Wnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern bool GetMessage(out MSG Msg, IntPtr Wnd, uint MsgFilterMin, uint MsgFilterMax);

        [DllImport("user32.dll")]
        internal static extern bool PeekMessage(out MSG Msg, IntPtr Wnd, uint MsgFilterMin, uint MsgFilterMax, uint RemoveMsg);

        [DllImport("user32.dll")]
        internal static extern bool TranslateMessage(ref MSG Msg);

        [DllImport("user32.dll")]
        internal static extern IntPtr DispatchMessage(ref MSG Msg);

        [DllImport("user32.dll")]
        internal static extern bool PostMessage(IntPtr Wnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr Wnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern void PostQuitMessage(int ExitCode);

        [DllImport("user32.dll")]
        internal static extern IntPtr RegisterDeviceNotification(IntPtr Recipient, IntPtr NotificationFilter, uint Flags);

        [DllImport("user32.dll")]
        internal static extern bool UnregisterDeviceNotification(IntPtr Handle);
    }
}
