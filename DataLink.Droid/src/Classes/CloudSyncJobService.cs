/*
 * Runs the full network synchronisation as a JobScheduler job. The constructor and OnCreate
 * prepare dependencies, exception handlers and the cloud environment; OnCreate sets the
 * environment only when none is set yet. OnStartJob starts the sync and returns at once. Its
 * callback posts background notifications for successful uploads, cancels all scheduled jobs when
 * auto sync should stop, then calls JobFinished to end the job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.App.Job;
using Android.Content;
using AndroidX.Core.App;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.UI.Translations;

namespace DataLink.Droid.Classes
{
    [Service(Permission = "android.permission.BIND_JOB_SERVICE", Exported = true)]
    class CloudSyncJobService : JobService
    {
        private static string CHANNEL_ID = "Data Link channel 1";
        private static int notificationId = 0;

        public CloudSyncJobService()
        {
            // Registers dependencies before any job callback runs, so the service lookups made
            // during the job can resolve.
            Dependencies.Initialise();
            MainApplication.RegisterUnhandledExceptionHandlers();
        }

        public override void OnCreate()
        {
            // A null environment means nothing has configured it in this process yet. It is
            // rebuilt from the saved application state by looking up the stored environment type
            // in Constants.Environments.
            if (Constants.Environment == null)
            {
                var applicationModel = ApplicationHelper.GetApplicationState();
                Constants.SetEnvironment_Raw(Constants.Environments[applicationModel.Environment]);
            }

            base.OnCreate();
        }

        public override bool OnStartJob(JobParameters jobParams)
        {
            var jobScheduler = (JobScheduler)GetSystemService(Context.JobSchedulerService);

            var jobs = jobScheduler.AllPendingJobs;
            foreach (var job in jobs)
            {
            }

            // The callback receives the upload results and whether automatic sync should stop.
            // JobFinished must run inside it, because returning true below tells JobScheduler the
            // work continues until JobFinished is called.
            ApplicationHelper.FullNetworkSynchronisation((uploads, transfers, stopAutoSync) =>
            {
                RaiseNotifications(uploads, transfers);

                if (stopAutoSync)
                {
                    // CancelAll removes every job this app has scheduled, so no further sync runs
                    // start until something schedules them again.
                    jobScheduler.CancelAll();
                }

                // Passing false asks JobScheduler not to reschedule this completed run.
                JobFinished(jobParams, false);
            });

            return true; // we still have work to do
        }

        /// <summary>
        /// Posts at most one notification for sessions and one for transfers, and only while the
        /// app is in the background. A count of 1 uses the singular text; any other count formats
        /// the plural text with it, so 3 successful uploads put 3 into the plural string. Any
        /// exception is discarded, so the sync callback still reaches JobFinished.
        /// </summary>
        private void RaiseNotifications(IEnumerable<SessionUpload> uploads, IEnumerable<AnimalTransferModelUpload> transfers)
        {
            try
            {
                // Null result lists become empty, so the Where filters below do not throw.
                uploads = uploads ?? new List<SessionUpload>();
                transfers = transfers ?? new List<AnimalTransferModelUpload>();
                var successfulSessionUploads = uploads?.Where(u => u.SuccessfullyUploadedToLivestock);
                // A transfer without a Response counts as unsuccessful, because the
                // null-conditional comparison is then false.
                var successfulTransferUploads = transfers.Where(t => t.Response?.AnimalTransferResult == AnimalTransferResult.Success);

                if (successfulSessionUploads.Any() || successfulTransferUploads.Any())
                {
                    var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);

                    var _notificationService = BasicDependencyService.Get<INotificationService>();

                    if (successfulSessionUploads.Any()
                        && App.IsInBackground)
                    {
                        var length = successfulSessionUploads.Count();

                        _notificationService.SendLocalNotification(ExternalExport.NotificationsSessionsTitle,
                           length == 1
                                ? ExternalExport.NotificationsSessionsDescriptionSingular
                                : string.Format(ExternalExport.NotificationsSessionsDescriptionPlural, length));
                    }

                    if (successfulTransferUploads.Any()
                        && App.IsInBackground)
                    {
                        var length = successfulTransferUploads.Count();

                        _notificationService.SendLocalNotification(ExternalExport.NotificationsTransactionsTitle,
                            length == 1
                                ? ExternalExport.NotificationsTransactionsDescriptionSingular
                                : string.Format(ExternalExport.NotificationsTransactionsDescriptionPlural, length));
                    }
                }
            }
            catch (Exception ex)
            {
                // Swallow
            }
        }

        /// <summary>
        /// Returning false tells JobScheduler not to retry the job when it is stopped before
        /// JobFinished is called.
        /// </summary>
        public override bool OnStopJob(JobParameters jobParams)
        {
            /*
                Simply return true to reschedule when conditions are met.
                The rescheduled job then runs with a delay based on the last selected back-off policy.
             */
            return false; // we are done
        }
    }
}
