using System;
using System.Threading;

namespace Client.UI.Portable
{
    /// <summary>
    /// Calls back on a pool thread every period (in milliseconds) from Start until disposed.
    /// It stands in this namespace so that the view models' Timer is this one and not System.Threading.Timer.
    /// </summary>
    public class Timer : IDisposable
    {
        private readonly System.Threading.Timer _timer;
        private readonly int _period;

        public Timer(Action callback, int period)
        {
            _period = period;
            _timer = new System.Threading.Timer(state => callback(), null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Start()
        {
            _timer.Change(_period, _period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
