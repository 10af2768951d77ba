// Stand-in for Android.App.Job (Mono.Android): the job scheduler keeps the app's pending jobs; a host
// runs one with RunJob (there is no system process to start it).
using System;
using System.Collections.Generic;
using System.Linq;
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
        internal JobParameters(int jobId)
        {
            JobId = jobId;
        }

        public int JobId { get; }
    }

    public class JobScheduler : Java.Lang.Object
    {
        public const int ResultSuccess = 1;

        readonly List<JobInfo> pending = new List<JobInfo>();

        internal JobScheduler()
        {
        }

        public IList<JobInfo> AllPendingJobs
        {
            get
            {
                lock (pending)
                    return pending.ToList();
            }
        }

        public int Schedule(JobInfo job)
        {
            lock (pending)
            {
                pending.RemoveAll(j => j.Id == job.Id);
                pending.Add(job);
            }
            return ResultSuccess;
        }

        public void Cancel(int jobId)
        {
            lock (pending)
                pending.RemoveAll(j => j.Id == jobId);
        }

        public void CancelAll()
        {
            lock (pending)
                pending.Clear();
        }

        /// <summary>Starts the pending job's service on the main looper, as the system would when its conditions hold.</summary>
        public bool RunJob(int jobId, Func<Type, JobService> createService)
        {
            JobInfo job;
            lock (pending)
                job = pending.FirstOrDefault(j => j.Id == jobId);
            if (job == null)
                return false;
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(job.Service.ClassName)).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("No service class " + job.Service.ClassName);
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                var service = createService(type);
                service.Scheduler = this;
                service.OnCreate();
                service.OnStartJob(new JobParameters(jobId));
            });
            return true;
        }

        internal void Finished(int jobId, bool wantsReschedule)
        {
            lock (pending)
                pending.RemoveAll(j => j.Id == jobId && !j.IsPeriodic && !wantsReschedule);
        }
    }

    public abstract class JobService : Service
    {
        internal JobScheduler Scheduler { get; set; }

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
            (Scheduler ?? (JobScheduler)GetSystemService(JobSchedulerService)).Finished(@params.JobId, wantsReschedule);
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
