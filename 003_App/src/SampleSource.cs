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
        public uint ccfbc0f71631273b8c0f2e0d59fea68a5;

        /// <summary>Raised on each tick.</summary>
        public event EventHandler<SampleEventArgs> c2ab71167b33dcc12be9550e2a0ca4dcc;

        public SampleSource(uint interval)
        {
            this.ccfbc0f71631273b8c0f2e0d59fea68a5 = interval;
            this.timer = new Timer(OnTimer);
        }

        /// <summary>Starts ticking.</summary>
        public void c883b8f5ee39f12573c853bd275789d54()
        {
            lock (timer)
            {
                running = true;
                timer.Change((long)ccfbc0f71631273b8c0f2e0d59fea68a5, Timeout.Infinite);
            }
        }

        /// <summary>Stops ticking; a tick already running ends without a next one. A source
        /// already stopped or released is left as it is.</summary>
        public void cf9d825a51479584424061be52563498a()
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
        public void c5958580c1d5d6d7ba0d3b29070ab8f3d()
        {
            lock (timer)
            {
                running = false;
                timer.Dispose();
            }
        }

        private void OnTimer(object state)
        {
            var handler = c2ab71167b33dcc12be9550e2a0ca4dcc;
            if (handler != null)
            {
                handler(this, new SampleEventArgs());
            }
            lock (timer)
            {
                if (running)
                {
                    timer.Change((long)ccfbc0f71631273b8c0f2e0d59fea68a5, Timeout.Infinite);
                }
            }
        }
    }
}
