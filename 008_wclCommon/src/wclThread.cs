/*
 * Runs a worker thread whose setup and shutdown depend on the synchronization kind from
 * wclMessageBroadcaster: a hidden window with its own message loop, or a thread that blocks on a
 * termination event (alertably in APC mode). Run starts the worker and blocks on FInitEvent until
 * the worker stores its startup result in FInitResult. OnInitialize and OnTerminate run on the
 * worker thread. Terminate signals the worker, joins it and releases the event. Run and Terminate
 * hold the FCS lock, and Running only reports whether FThread is set.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace wclCommon
{
  public class wclThread
  {
   //Windows message for thread initialization (sent to itself)
   private const uint WCL_THREAD_INIT = 1;
   //Windows message name for thread initialization
   private const string WCL_THREAD_MESSAGE = "WCL_THREAD_MESSAGE";

   //Window messages and window long index used by the hidden window
   private const uint WM_DESTROY = 0x0002;
   private const uint WM_CLOSE = 0x0010;
   private const int GWLP_WNDPROC = -4;

   //Critical section
   private Object FCS;

   //Init signal (to report thread result)
   private ManualResetEvent FInitEvent;
   //Signal result
   private int FInitResult;
   //Thread message ID
   private uint FMsg;
   //Termination signal (for APC and threads)
   private ManualResetEvent FTermEvent;
   //Thread
   private Thread FThread;
   //Hidden window handle
   private IntPtr FWnd;
   //Window procedure to clean up on termination
   private IntPtr FOldWndProc;
   //Window procedure delegate reference (to not be GCed and crush)
   private wclUser32.WindowProc FWndProc;

   //Create thread
   private int StartThread(ThreadStart Proc)
   {
    try
    {
     FThread = new Thread(Proc);
    }
    catch
    {
     FThread = null;
    };

    if (FThread == null)
     return 86018;

    FThread.Start();

    // Every worker path sets FInitEvent, on success or failure, so this wait returns once
    // FInitResult holds the worker's outcome.
    FInitEvent.WaitOne();

    return FInitResult;
   }

   //Free thread
   private void StopThread()
   {
    FThread.Join();
    FThread = null;
   }
   //Thread processing window messages
   private void WndThreadProc()
   {
    FInitResult = 0;

    // The registered ID tags the init message posted below; zero means registration failed.
    FMsg = wclUser32.RegisterWindowMessage(WCL_THREAD_MESSAGE);
    if (FMsg == 0)
    {
     FInitResult = 86021;
    }
    else
    {
     FWnd = wclUser32.wclCreateWindow("WindowForMessage");
     if (FWnd == IntPtr.Zero)
     {
      FMsg = 0;
      FInitResult = 86022;
     }
     else
     {
      // Keeping the delegate in a field keeps it alive while the window holds its function
      // pointer.
      FWndProc = WndProc;
      FOldWndProc = wclUser32.SetWindowLong(FWnd, GWLP_WNDPROC,
        Marshal.GetFunctionPointerForDelegate(FWndProc));
     };
    };

    if (FInitResult != 0)
    {
  // report error
     FInitEvent.Set();
     return;
    };

    // Posting the init message to its own window makes OnInitialize run from inside the message
    // loop below; WndProc then sets FInitEvent.
    wclUser32.PostMessage(FWnd, FMsg, new IntPtr(WCL_THREAD_INIT), IntPtr.Zero);

    wclUser32.MSG msg;
    // GetMessage returns false after the WM_DESTROY handler posts WM_QUIT, which ends the thread
    // so StopThread's Join can return.
    while (wclUser32.GetMessage(out msg, IntPtr.Zero, 0, 0))
    {
     wclUser32.TranslateMessage(ref msg);
     wclUser32.DispatchMessage(ref msg);
    };
   }
   // Window procedure for the hidden window
   private IntPtr WndProc(IntPtr hwnd, uint uMsg, IntPtr wParam, IntPtr lParam)
   {
    if (uMsg == WM_DESTROY)
    {
     // The original window procedure is restored before the delegate reference is dropped.
     wclUser32.SetWindowLong(FWnd, GWLP_WNDPROC, FOldWndProc);
     FOldWndProc = IntPtr.Zero;
     FWndProc = null;
     FMsg = 0;
     FWnd = IntPtr.Zero;

     wclUser32.PostQuitMessage(0);
    }
    else
      if (uMsg == WM_CLOSE)
      {
       // OnTerminate runs on the worker before the window is destroyed; destroying it sends
       // WM_DESTROY, which ends the loop.
       OnTerminate();
       wclUser32.wclDestroyWindow(FWnd);
      }
      else
        if (uMsg == FMsg)
        {
     //our message
         if (wParam.ToInt32() == WCL_THREAD_INIT)
         {
          if (OnInitialize() == false)
            FInitResult = 86023;
          FInitEvent.Set();
         }
        }
        else
          return wclUser32.DefWindowProc(hwnd, uMsg, wParam, lParam);

    return IntPtr.Zero;
   }

   //Create thread and window to process messages
   private int RunWndThread()
   {
    int res = StartThread(WndThreadProc);
    if (res != 0)
    {
     // FWnd is still set only when the window exists but OnInitialize failed (86023); closing it
     // ends the loop so the join below can finish.
     if (FWnd != IntPtr.Zero)
      wclUser32.PostMessage(FWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
     StopThread();
    };

    return res;
   }
   //Run wait (APC) or just separate thread
   private void ApcOrSeparateThread()
   {
    if (OnInitialize() == false)
      FInitResult = 86023;
    else
      FInitResult = 0;
    FInitEvent.Set();

    if (FInitResult == 0)
    {
     bool alertable = wclMessageBroadcaster.GetSyncMethod() == wclMessageSynchronizationKind.skApc;
     // With an infinite timeout, the loop repeats until the wait returns 0 for the signaled event;
     // in alertable mode queued APCs can run between waits.
     while (wclWinAPI.WaitForSingleObjectEx(FTermEvent.SafeWaitHandle.DangerousGetHandle(), uint.MaxValue, alertable) != 0)
     { };

     OnTerminate();
    };
   }
   //Create wait (APC) or just separate thread
   private int RunApcOrSeparateThread()
   {
    try
    {
     FTermEvent = new ManualResetEvent(false);
    }
    catch
    {
     FTermEvent = null;
    };
    if (FTermEvent == null) return 86024;

    int res = StartThread(ApcOrSeparateThread);
    if (res != 0)
    {
     // When OnInitialize fails the worker returns without waiting, so this join completes.
     StopThread();
     FTermEvent.Close();
     FTermEvent = null;
    };

    return res;
   }

   /// <summary>
   /// Runs on the worker thread; returning false makes Run return 86023 and stop the thread.
   /// </summary>
   protected virtual bool OnInitialize()
   {
    return true;
   }
   /// <summary>
   /// Runs on the worker thread just before it exits, after Terminate has signaled it.
   /// </summary>
   protected virtual void OnTerminate()
   {
   }

   public wclThread()
   {
    FCS = new Object();

    FInitEvent = null;
    FInitResult = 0;

    FMsg = 0;

    FTermEvent = null;
    FThread = null;

    FWnd = IntPtr.Zero;
    FOldWndProc = IntPtr.Zero;
    FWndProc = null;
   }
   ~wclThread()
   {
    // If the thread is not running, Terminate just returns 86019.
    Terminate();
    FCS = null;
   }

   public int Run()
   {
    lock (FCS)
    {
     // A second Run while the thread is alive returns 86016 and starts nothing.
     if (this.Running) return 86016;

     try
     {
      FInitEvent = new ManualResetEvent(false);
     }
     catch
     {
      FInitEvent = null;
     };
     if (FInitEvent == null) return 86017;

     int res = 0;

     switch (wclMessageBroadcaster.GetSyncMethod())
     {
      case wclMessageSynchronizationKind.skMessages:
        res = RunWndThread();
       break;
      case wclMessageSynchronizationKind.skThread:
        res = RunApcOrSeparateThread();
       break;
      case wclMessageSynchronizationKind.skApc:
        res = RunApcOrSeparateThread();
       break;
      default:
        res = 86020;
       break;
     };

     // The init event is only needed during startup, and the worker has already set it by the time
     // StartThread returns.
     FInitEvent.Close();
     FInitEvent = null;

     return res;
    };
   }

   public int Terminate()
   {
    lock (FCS)
    {
     if (Running == false) return 86019;

     switch (wclMessageBroadcaster.GetSyncMethod())
     {
      case wclMessageSynchronizationKind.skMessages:
        wclUser32.PostMessage(FWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
       break;
      case wclMessageSynchronizationKind.skThread:
        FTermEvent.Set();
       break;
      case wclMessageSynchronizationKind.skApc:
        FTermEvent.Set();
       break;
      default:
        return 86020;
     };

     // Blocks until the worker finishes OnTerminate and exits.
     StopThread();

     if (FTermEvent != null)
     {
      FTermEvent.Close();
      FTermEvent = null;
     };

     return 0;
    };
   }

   public bool Running
   {
    get
    {
     lock (FCS)
     {
      return FThread != null ? true : false;
     }
    }
   }
  }
}
