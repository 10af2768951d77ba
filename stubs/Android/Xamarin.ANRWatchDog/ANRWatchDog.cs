// Stand-in for ANRWatchDog: a background thread posts a tick to the main looper and reports an ANR to
// its listener when the tick has not run after the timeout.
using System;
using System.Threading;
using Android.OS;

namespace Xamarin.ANRWatchDog
{
    public class ANRError : Java.Lang.Throwable
    {
        public ANRError(string message)
            : base(message)
        {
        }
    }

    public class ANRWatchDog : Java.Lang.Object
    {
        readonly int timeoutMillis;
        IANRListener listener;
        Thread thread;
        volatile bool stopped;

        public ANRWatchDog()
            : this(5000)
        {
        }

        public ANRWatchDog(int timeoutMillis)
        {
            this.timeoutMillis = timeoutMillis;
        }

        public interface IANRListener
        {
            void OnAppNotResponding(ANRError error);
        }

        public ANRWatchDog SetANRListener(IANRListener listener)
        {
            this.listener = listener;
            return this;
        }

        public void Start()
        {
            thread = new Thread(Watch) { IsBackground = true, Name = "|ANR-WatchDog|" };
            thread.Start();
        }

        /// <summary>
        /// Only sets a flag read between ticks, where the library interrupts the watchdog thread
        /// and wakes it from its sleep.
        /// </summary>
        public void Interrupt() => stopped = true;

        void Watch()
        {
            var handler = new Handler(Looper.MainLooper);
            while (!stopped)
            {
                var ticked = new ManualResetEventSlim();
                handler.Post(ticked.Set);
                if (!ticked.Wait(timeoutMillis) && !stopped)
                {
                    listener?.OnAppNotResponding(new ANRError("Application Not Responding for at least " + timeoutMillis + " ms."));
                    ticked.Wait();
                }
                Thread.Sleep(timeoutMillis);
            }
        }
    }
}
