// Stand-in for Android.App.Job (Mono.Android): the job scheduler keeps the app's pending jobs and, in the
// system's place, creates their services and starts them when they are due.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Runtime;

namespace Android.App.Job
{
    public enum NetworkType
    {
        None = 0,
        Any = 1,
        Unmetered = 2,
    }

    public class JobInfo : Java.Lang.Object
    {
        JobInfo()
        {
        }

        public int Id { get; private set; }

        public ComponentName Service { get; private set; }

        public NetworkType NetworkType { get; private set; }

        public long MinLatencyMillis { get; private set; }

        public long MaxExecutionDelayMillis { get; private set; }

        public bool IsPeriodic { get; private set; }

        public long IntervalMillis { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly JobInfo job = new JobInfo();

            public Builder(int jobId, ComponentName jobService)
            {
                job.Id = jobId;
                job.Service = jobService;
            }

            public Builder SetRequiredNetworkType(NetworkType networkType) { job.NetworkType = networkType; return this; }

            public Builder SetMinimumLatency(long minLatencyMillis) { job.MinLatencyMillis = minLatencyMillis; return this; }

            public Builder SetOverrideDeadline(long maxExecutionDelayMillis) { job.MaxExecutionDelayMillis = maxExecutionDelayMillis; return this; }

            public Builder SetPeriodic(long intervalMillis)
            {
                job.IsPeriodic = true;
                job.IntervalMillis = intervalMillis;
                return this;
            }

            /// <summary>Android refuses a periodic job with a latency or deadline.</summary>
            public JobInfo Build()
            {
                if (job.IsPeriodic && (job.MinLatencyMillis != 0 || job.MaxExecutionDelayMillis != 0))
                    throw new Java.Lang.IllegalArgumentException("Can't call setMinimumLatency() or setOverrideDeadline() on a periodic job");
                return job;
            }
        }
    }

    public class JobParameters : Java.Lang.Object
    {
        internal JobParameters(JobInfo job, JobService service)
        {
            Job = job;
            Service = service;
        }

        internal JobInfo Job { get; }

        internal JobService Service { get; }

        public int JobId => Job.Id;
    }

    /// <summary>
    /// Runs the scheduled jobs as the system does while the process lives: a job's timer fires after its
    /// minimum latency (a periodic job's after its interval), then the service class named in its
    /// ComponentName is created and started on the main looper.
    /// </summary>
    public class JobScheduler : Java.Lang.Object
    {
        public const int ResultSuccess = 1;

        /// <summary>Android's default back-off before a job that asked to be rescheduled runs again.</summary>
        const long InitialBackoffMillis = 30000;

        /// <summary>The pending jobs by id.</summary>
        readonly Dictionary<int, Pending> pending = new Dictionary<int, Pending>();

        internal JobScheduler()
        {
        }

        public IList<JobInfo> AllPendingJobs
        {
            get
            {
                lock (pending)
                    return pending.Values.Select(p => p.Job).ToList();
            }
        }

        public int Schedule(JobInfo job)
        {
            lock (pending)
            {
                Cancel(job.Id);
                var p = new Pending { Job = job };
                p.Timer = new Timer(_ => Start(p), null, job.IsPeriodic ? job.IntervalMillis : job.MinLatencyMillis, Timeout.Infinite);
                pending[job.Id] = p;
            }
            return ResultSuccess;
        }

        /// <summary>Drops the job; a running one is stopped through OnStopJob.</summary>
        public void Cancel(int jobId)
        {
            lock (pending)
            {
                if (!pending.TryGetValue(jobId, out var p))
                    return;
                pending.Remove(jobId);
                p.Timer.Dispose();
                var running = p.Running;
                if (running != null)
                    new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => running.Service.OnStopJob(running));
            }
        }

        public void CancelAll()
        {
            lock (pending)
                foreach (var id in pending.Keys.ToList())
                    Cancel(id);
        }

        /// <summary>Creates the job's service and starts the job on the main looper, unless it was cancelled or scheduled anew.</summary>
        void Start(Pending p)
        {
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(p.Job.Service.ClassName)).FirstOrDefault(t => t != null)
                    ?? throw new InvalidOperationException("No service class " + p.Job.Service.ClassName);
                JobParameters run;
                lock (pending)
                {
                    if (!pending.TryGetValue(p.Job.Id, out var current) || current != p)
                        return;
                    run = p.Running = new JobParameters(p.Job, (JobService)Activator.CreateInstance(type, true));
                }
                run.Service.OnCreate();
                if (!run.Service.OnStartJob(run))
                    Finished(run, false);
            });
        }

        /// <summary>
        /// Ends the run: a periodic job waits for its next interval, a job that asks to be rescheduled runs
        /// again after the back-off, any other is dropped.
        /// </summary>
        internal void Finished(JobParameters run, bool wantsReschedule)
        {
            lock (pending)
            {
                if (!pending.TryGetValue(run.JobId, out var p) || p.Running != run)
                    return;
                p.Running = null;
                if (wantsReschedule || run.Job.IsPeriodic)
                {
                    p.Timer.Change(wantsReschedule ? InitialBackoffMillis : run.Job.IntervalMillis, Timeout.Infinite);
                    return;
                }
                pending.Remove(run.JobId);
                p.Timer.Dispose();
            }
        }

        sealed class Pending
        {
            public JobInfo Job;
            public Timer Timer;
            public JobParameters Running;
        }
    }

    public abstract class JobService : Service
    {
        protected JobService()
        {
        }

        protected JobService(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public abstract bool OnStartJob(JobParameters @params);

        public abstract bool OnStopJob(JobParameters @params);

        public void JobFinished(JobParameters @params, bool wantsReschedule) =>
            ((JobScheduler)GetSystemService(JobSchedulerService)).Finished(@params, wantsReschedule);
    }
}

namespace Android.App
{
    public abstract class Service : ContextWrapper
    {
        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}

namespace Java.Lang
{
    [Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message)
            : base(message)
        {
        }
    }

    [Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message)
            : base(message)
        {
        }
    }
}
