using System;
using System.Threading;

namespace App
{
    /// <summary>
    /// Paces a replay: raises one tick after each interval (milliseconds). A handler may set the
    /// interval before the next tick; ticks stop when the source is stopped.
    /// </summary>
    public class SampleSource
    {
        private readonly Timer timer;
        private bool running = false;

        /// <summary>Interval before the next tick, in milliseconds.</summary>
        public uint Interval;

        /// <summary>Raised on each tick.</summary>
        public event EventHandler<SampleEventArgs> Tick;

        public SampleSource(uint interval)
        {
            this.Interval = interval;
            this.timer = new Timer(OnTimer);
        }

        /// <summary>Starts ticking.</summary>
        public void Start()
        {
            lock (timer)
            {
                running = true;
                timer.Change((long)Interval, Timeout.Infinite);
            }
        }

        /// <summary>Stops ticking; a tick already running ends without a next one. A source
        /// already stopped or released is left as it is.</summary>
        public void Stop()
        {
            lock (timer)
            {
                if (running)
                {
                    running = false;
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
        }

        /// <summary>Stops ticking and releases the timer.</summary>
        public void Release()
        {
            lock (timer)
            {
                running = false;
                timer.Dispose();
            }
        }

        private void OnTimer(object state)
        {
            var handler = Tick;
            if (handler != null)
            {
                handler(this, new SampleEventArgs());
            }
            lock (timer)
            {
                if (running)
                {
                    timer.Change((long)Interval, Timeout.Infinite);
                }
            }
        }
    }
}
