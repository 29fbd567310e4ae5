// Stand-in for Android's Looper and Handler (Android.OS): the message loop of a thread. The Device
// host runs the main one: that thread is the app's UI thread. Without a main loop (code used
// outside the Device), posts to it run at once on the calling thread.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        private static Looper _mine;
        private static Looper _main;
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _quit;
        private bool _busy;

        private Looper()
        {
            Thread = Thread.CurrentThread;
        }

        public static Looper MainLooper => _main;

        public Thread Thread { get; }

        internal static bool OnMainThread => _main == null || _main.Thread == Thread.CurrentThread;

        internal bool Idle
        {
            get
            {
                lock (_queue)
                {
                    return _queue.Count == 0 && !_busy;
                }
            }
        }

        public static Looper MyLooper()
        {
            return _mine;
        }

        public static void Prepare()
        {
            if (_mine != null)
            {
                throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            }
            _mine = new Looper();
        }

        public static void PrepareMainLooper()
        {
            Prepare();
            _main = _mine;
        }

        public static void Loop()
        {
            var looper = _mine ?? throw new Java.Lang.RuntimeException("No Looper; Looper.prepare() wasn't called on this thread.");
            while (true)
            {
                Action action;
                lock (looper._queue)
                {
                    looper._busy = false;
                    while (looper._queue.Count == 0 && !looper._quit)
                    {
                        Monitor.Wait(looper._queue);
                    }
                    if (looper._quit)
                    {
                        break;
                    }
                    action = looper._queue.Dequeue();
                    looper._busy = true;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // The loop reports the exception and goes on to the next action; on Android
                    // the exception leaves Loop and ends the thread.
                    ActivityThread.Report(e);
                }
            }
            if (_main == looper)
            {
                _main = null;
            }
            _mine = null;
        }

        public void Quit()
        {
            lock (_queue)
            {
                _quit = true;
                Monitor.PulseAll(_queue);
            }
        }

        internal void Enqueue(Action action, long delayMillis)
        {
            if (delayMillis > 0)
            {
                Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(t => Enqueue(action, 0));
                return;
            }
            lock (_queue)
            {
                _queue.Enqueue(action);
                Monitor.PulseAll(_queue);
            }
        }

        // Runs the action later on the UI thread (at once if there is no main loop).
        internal static void Post(Action action)
        {
            var main = _main;
            if (main == null)
            {
                action();
            }
            else
            {
                main.Enqueue(action, 0);
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        public Handler() : this(Looper.MyLooper() ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()"))
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            return PostDelayed(action, 0);
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            // A Handler built with a null Looper runs posts at once on the calling thread;
            // Android's constructor throws on a null Looper.
            if (Looper == null)
            {
                action();
            }
            else
            {
                Looper.Enqueue(action, delayMillis);
            }
            // True even after Quit, when the action is queued but never run; Android returns false
            // then.
            return true;
        }
    }
}
