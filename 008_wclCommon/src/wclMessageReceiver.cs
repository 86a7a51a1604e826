using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace wclCommon
{
    // How receivers get messages: a hidden window on their thread, APCs queued to it, or on the broadcasting thread.
    public enum wclMessageSynchronizationKind { skMessages, skApc, skThread };

    /// <summary>
    /// Subscribes to the broadcaster on Open and unsubscribes on Close. Each posted message raises
    /// OnMessage on the thread that opened the receiver (skMessages, skApc) or on the posting one (skThread).
    /// </summary>
    public class wclMessageReceiver
    {
        private const uint WM_WCL_MESSAGE = 0x8001; // WM_APP + 1

        private readonly Queue<wclMessage> FQueue = new Queue<wclMessage>();
        private IntPtr FOldWndProc;
        private wclUser32.WindowProc FWndProc;
        private IntPtr FThread;
        private wclWinAPI.PAPCFUNC FApcProc;

        internal int FThreadId;
        internal IntPtr FWnd;

        public int Open()
        {
            if (Listening)
                return wclMessages.wclMessageBroadcasterSubscribeFailed;

            FThreadId = Thread.CurrentThread.ManagedThreadId;
            switch (wclMessageBroadcaster.GetSyncMethod())
            {
                case wclMessageSynchronizationKind.skMessages:
                    FWnd = wclUser32.wclCreateWindow("WindowForMessage");
                    if (FWnd == IntPtr.Zero)
                        return wclMessages.wclMessageBroadcasterCreateWindowFailed;
                    FWndProc = new wclUser32.WindowProc(WndProc);
                    FOldWndProc = wclUser32.SetWindowLong(FWnd, wclUser32.GWLP_WNDPROC, Marshal.GetFunctionPointerForDelegate(FWndProc));
                    break;

                case wclMessageSynchronizationKind.skApc:
                    FThread = wclWinAPI.OpenThread(wclWinAPI.THREAD_SET_CONTEXT, false, wclWinAPI.GetCurrentThreadId());
                    if (FThread == IntPtr.Zero)
                        return wclMessages.wclMessageBroadcasterSubscribeFailed;
                    FApcProc = new wclWinAPI.PAPCFUNC(ApcProc);
                    break;
            }

            int Res = wclMessageBroadcaster.Subscribe(this);
            if (Res == wclMessages.Success)
                Listening = true;
            else
                FreeDelivery();
            return Res;
        }

        public int Close()
        {
            if (!Listening)
                return wclMessages.wclMessageBroadcasterUnsubscribeFailed;

            int Res = wclMessageBroadcaster.Unsubscribe(this);
            Listening = false;
            FreeDelivery();
            lock (FQueue)
                FQueue.Clear();
            return Res;
        }

        public bool Listening { get; private set; }

        public event wclMessageEvent OnMessage;

        // Called by the broadcaster for every message; Wait makes a window post synchronous.
        internal void Post(wclMessage Message, bool Wait)
        {
            lock (FQueue)
                FQueue.Enqueue(Message);

            if (FWnd != IntPtr.Zero)
            {
                if (Wait)
                    wclUser32.SendMessage(FWnd, WM_WCL_MESSAGE, IntPtr.Zero, IntPtr.Zero);
                else
                    wclUser32.PostMessage(FWnd, WM_WCL_MESSAGE, IntPtr.Zero, IntPtr.Zero);
            }
            else if (FThread != IntPtr.Zero)
                wclWinAPI.QueueUserAPC(FApcProc, FThread, IntPtr.Zero);
            else
                Deliver();
        }

        private void Deliver()
        {
            while (true)
            {
                wclMessage Message;
                lock (FQueue)
                {
                    if (FQueue.Count == 0)
                        return;
                    Message = FQueue.Dequeue();
                }

                OnMessage?.Invoke(Message);
            }
        }

        private void ApcProc(IntPtr Data)
        {
            Deliver();
        }

        private IntPtr WndProc(IntPtr hwnd, uint uMsg, IntPtr wParam, IntPtr lParam)
        {
            if (uMsg != WM_WCL_MESSAGE)
                return wclUser32.DefWindowProc(hwnd, uMsg, wParam, lParam);

            Deliver();
            return IntPtr.Zero;
        }

        private void FreeDelivery()
        {
            if (FWnd != IntPtr.Zero)
            {
                wclUser32.SetWindowLong(FWnd, wclUser32.GWLP_WNDPROC, FOldWndProc);
                wclUser32.wclDestroyWindow(FWnd);
                FWnd = IntPtr.Zero;
                FOldWndProc = IntPtr.Zero;
                FWndProc = null;
            }

            if (FThread != IntPtr.Zero)
            {
                wclWinAPI.CloseHandle(FThread);
                FThread = IntPtr.Zero;
            }
        }
    }
}
