/*
 * Uploads locally stored scale sessions to the livestock service one at a time. A guard flag lets
 * only one sync run at once, and a cancel flag is checked between sessions. The sync builds the
 * pending list from stored sessions, their upload records and farm allocations. It drops sessions
 * the service already holds, then uploads the rest and saves each record after its attempt.
 * PublishPending republishes what remains per scale after every step, and the finally block clears
 * both flags even when an exception escapes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Services;

namespace DataLink.Cloud.MiHubLivestock.Implementations
{
    public partial class CloudSynchroniser : ICloudSynchroniser
    {
        /// <summary>
        /// Plain field, set by CancelSynchronisationAsync. Each sync resets it to false at both
        /// start and end, so a stale cancel never stops the next run.
        /// </summary>
        bool _cancelled;

        public ObservableProperty<bool> SyncInProgress { get; } = new ObservableProperty<bool>(false);

        public ObservableProperty<ImmutableDictionary<string, ImmutableHashSet<SessionMeta>>> UploadsPerDeviceMacAddress { get; } =
            new ObservableProperty<ImmutableDictionary<string, ImmutableHashSet<SessionMeta>>>(ImmutableDictionary<string, ImmutableHashSet<SessionMeta>>.Empty);

        /// <summary>
        /// Waits until a running upload has stopped after its current session.
        /// </summary>
        public async Task CancelSynchronisationAsync()
        {
            if (!SyncInProgress.Value)
                return;
            _cancelled = true;
            // Polls every 200 ms with no timeout, so the wait lasts as long as the current upload
            // does.
            while (SyncInProgress.Value)
                await Task.Delay(200);
        }

        /// <summary>
        /// Uploads every stored session that has not reached the livestock service yet to its
        /// allocated farm (or the default farm); sessions without a farm wait. While it runs,
        /// UploadsPerDeviceMacAddress holds the sessions still waiting, per scale.
        /// </summary>
        public async Task<IEnumerable<SessionUpload>> SynchroniseSessionsWithLivestockAsync(
            IGenericStorage<SessionMeta, Session> sessionStorage,
            IGenericStorage<SessionMeta, SessionUpload> uploadStorage,
            IGenericStorage<string, DeviceCommunicationAudit> auditStorage,
            IGenericStorage<SessionMeta, SessionFarmAllocation> farmStorage,
            IMiHubLivestockService connection,
            IVersionCheck versionChecker,
            IBackgroundNetworkSync backgroundNetworkSync,
            int defaultFarmId,
            bool fullSync = true)
        {
            // A second call while one is running throws instead of queueing.
            if (SyncInProgress.Value)
                throw new InvalidOperationException(TheSynchronisationIsAlreadyInProgress);
            SyncInProgress.Value = true;
            _cancelled = false;
            var processed = new List<SessionUpload>();
            try
            {
                var pending = new List<SessionUpload>();
                foreach (var meta in await sessionStorage.GetPrimaryKeysForAllStoredObjectsAsync())
                {
                    // A session with no stored upload record gets a fresh one marked for upload.
                    // That record is saved only after an upload attempt or a skip.
                    var upload = await uploadStorage.TryLoadObjectAsync(meta) ?? new SessionUpload { SessionMeta = meta, CreatedAt = DateTime.Now, MarkedForUpload = true };
                    if (upload.SuccessfullyUploadedToLivestock)
                        continue;
                    // The stored allocation wins, else defaultFarmId when above 0, else null. For
                    // example, defaultFarmId 0 and no allocation leaves the session out of this
                    // run.
                    upload.FarmId = (await farmStorage.TryLoadObjectAsync(meta))?.FarmId ?? (defaultFarmId > 0 ? defaultFarmId : (int?)null);
                    if (upload.FarmId.HasValue)
                        pending.Add(upload);
                }

                // This must come after the farm step, because SkipSessionsAlreadyOnLivestockAsync
                // groups by FarmId.Value.
                pending = await SkipSessionsAlreadyOnLivestockAsync(pending, connection, uploadStorage);
                PublishPending(pending);
                // Iterates a copy, because pending shrinks inside the loop.
                foreach (var upload in pending.ToList())
                {
                    if (_cancelled)
                        break;
                    upload.UploadInProgress = true;
                    try
                    {
                        var error = await connection.UploadSessionToCloudAsync(upload);
                        // A null result means success. A returned error clears both flags, while a
                        // thrown exception only records the error and leaves the flags as they
                        // were.
                        upload.SuccessfullyUploadedToLivestock = error == null;
                        upload.ExistsOnLivestock = error == null;
                        upload.LastLivestockUploadException = error == null ? null : new ExceptionWrapper(error);
                    }
                    catch (Exception e)
                    {
                        upload.LastLivestockUploadException = new ExceptionWrapper(e);
                    }
                    upload.UploadInProgress = false;
                    upload.LastLivestockUploadDate = DateTime.Now;
                    // Every attempt is saved, successful or not, before moving on to the next
                    // session.
                    await uploadStorage.SaveObjectAsync(upload, true);
                    processed.Add(upload);
                    pending.Remove(upload);
                    PublishPending(pending);
                }
                return processed;
            }
            finally
            {
                _cancelled = false;
                SyncInProgress.Value = false;
            }
        }

        void PublishPending(IEnumerable<SessionUpload> pending)
        {
            // Sessions without a MAC address go under the empty-string key, because a dictionary
            // key cannot be null.
            UploadsPerDeviceMacAddress.Value = pending.GroupBy(u => u.SessionMeta.DeviceMacAddress ?? "")
                .ToImmutableDictionary(g => g.Key, g => g.Select(u => u.SessionMeta).ToImmutableHashSet());
        }
    }
}
