/*
 * Watchdog for a real-time data stream: a one-second timer counts ticks, each parsed line resets
 * the count, and a run of ticks without data raises TimerExpired. Subclasses keep the reset only
 * if they call the base ParseRegexData.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.Timers;

    public class RealTimeData : DataLogData
    {
        public RealTimeData()
        {
            this.Timeout = 0;
            this.Timer = new Timer(1000);
            this.Timer.Elapsed += this.Timer_Elapsed;
        }

        public event EventHandler TimerExpired;

        protected Timer Timer { get; set; }

        protected int Timeout { get; set; }

        public void Start()
        {
            this.Timer.Start();
        }

        public void Stop()
        {
            this.Timer.Stop();
        }

        protected override void ParseRegexData(System.Text.RegularExpressions.Match match)
        {
            this.Timeout = 0;
        }

        protected virtual void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Post-increment: ticks see 0, 1, then 2, and only 2 passes, so the event fires on the
            // third tick without data, about three seconds, and the count starts over.
            if (this.Timeout++ > 1)
            {
                this.Timeout = 0;
                this.OnTimerExpired(new EventArgs());
            }
        }

        protected virtual void OnTimerExpired(EventArgs e)
        {
            EventHandler handler = this.TimerExpired;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
