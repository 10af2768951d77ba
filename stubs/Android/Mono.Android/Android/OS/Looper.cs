// Stand-in for Android.OS.Looper (Mono.Android): a message loop on one thread. The main looper is the
// thread that calls PrepareMainLooper() and Loop() (as Android's process start does); if no host does,
// the first read of MainLooper starts such a thread in the background.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        static readonly object gate = new object();
        static Looper mainLooper;
        [ThreadStatic] static Looper current;

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        Looper(Thread thread)
        {
            Thread = thread;
        }

        public Thread Thread { get; }

        public bool IsCurrentThread => Thread == Thread.CurrentThread;

        public static Looper MainLooper
        {
            get
            {
                lock (gate)
                {
                    if (mainLooper == null)
                    {
                        var ready = new ManualResetEventSlim();
                        var thread = new Thread(() =>
                        {
                            PrepareMainLooper();
                            ready.Set();
                            Loop();
                        }) { IsBackground = true, Name = "main" };
                        thread.Start();
                        ready.Wait();
                    }
                    return mainLooper;
                }
            }
        }

        public static Looper MyLooper() => current;

        public static void Prepare()
        {
            if (current != null)
                throw new InvalidOperationException("Only one Looper may be created per thread");
            current = new Looper(Thread.CurrentThread);
        }

        public static void PrepareMainLooper()
        {
            Prepare();
            if (Interlocked.CompareExchange(ref mainLooper, current, null) != null)
                throw new InvalidOperationException("The main Looper has already been prepared.");
        }

        /// <summary>Runs the queue of the calling thread's looper until Quit.</summary>
        public static void Loop()
        {
            var me = current ?? throw new InvalidOperationException("No Looper; Looper.Prepare() wasn't called on this thread.");
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(me));
            foreach (var action in me.queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e) when (Android.Runtime.AndroidEnvironment.RaiseUnhandled(e))
                {
                }
            }
        }

        /// <summary>
        /// Actions already queued still run before Loop returns, and the main looper may quit too;
        /// Android drops pending messages and refuses to quit the main looper.
        /// </summary>
        public void Quit() => queue.CompleteAdding();

        internal bool Enqueue(Action action)
        {
            if (queue.IsAddingCompleted)
                return false;
            queue.Add(action);
            return true;
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperSynchronizationContext(Looper looper)
            {
                this.looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    looper.Enqueue(() => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } });
                    done.Wait();
                    if (error != null)
                        throw error;
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
