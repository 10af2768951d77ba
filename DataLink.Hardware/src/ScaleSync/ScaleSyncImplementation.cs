/*
 * Runs one synchronisation pass with a hardware device. It works out which scale implementation
 * the device answers to, downloads the session metadata list, compares it with sessions already
 * stored for the same device, and downloads only the sessions that are new or whose data changed.
 * Each phase writes a DeviceCommunicationAudit built from the slice of device logs produced during
 * that phase, whether it succeeds or fails. Progress is published through observable properties
 * and a per-session report dictionary, while a priority queue orders the downloads.
 * CancelSynchronisationAsync and PrioritiseSessionDownload act on the running pass through the
 * shared cancel flag and queue, and the method's finally block resets that shared state.
 */
using DataLink.CrossCutting;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.ScaleSync;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using DataLink.Hardware.Scales.Interfaces;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.ScaleSync
{
    public class ScaleSyncImplementation: IScaleSynchronisation
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed object; each new
        /// construction replaces it.
        /// </summary>
        public static ScaleSyncImplementation Instance;

        /// <summary>
        /// Raised with the list of sessions chosen for download and a TaskCompletionSource; the
        /// sync waits until a handler completes it, and a false result ends the sync with a null
        /// return.
        /// </summary>
        public event CallbackEventHandler MetasDownloaded;
        /// <summary>
        /// Raised after a successful metadata download, carrying the same ExtraMetaInfo instance
        /// that was passed to DownloadMetaInformationAsync.
        /// </summary>
        public event EventHandler<ExtraMetaInfoEventArgs> ExtraMetaInfoReceived;

        /// <summary>
        /// Holds the retriever from the latest successful identification; the finally block does
        /// not clear it, so Logs and LogsToString stay readable after a sync ends.
        /// </summary>
        private ISessionRetrieval _retrieval;
        public List<CommunicationLogEntry> Logs { get => _retrieval?.DeviceLogs; }
        /// <summary>
        /// Null until a device has been identified; otherwise each log entry's ToString joined with
        /// newlines.
        /// </summary>
        public string LogsToString { get => _retrieval == null ? null : String.Join("\n", _retrieval.DeviceLogs.Select(dl => dl.ToString())); }

        /// <summary>
        /// Starts every observable in its idle value: not syncing, zero counts, not downloading
        /// metadata.
        /// </summary>
        public ScaleSyncImplementation()
        {
            Instance = this;
            SyncInProgress = new ObservableProperty<bool>(false);
            SessionsSynced = new ObservableProperty<int>(0);
            SessionsRequiredForSyncing = new ObservableProperty<int>(0);
            DownloadingMetaInformation = new ObservableProperty<bool>(false);
        }

        public ObservableProperty<bool> SyncInProgress { get; set; }

        /// <summary>
        /// The dictionary is null outside a run and is filled only once metadata comparison
        /// finishes, so subscribers must handle null.
        /// </summary>
        public ObservableProperty<Dictionary<SessionMeta, SessionSynchronisationProgressReport>> ProgressReports { get => _progressReports; }

        public ObservableProperty<int> SessionsSynced { get; set; }

        public ObservableProperty<int> SessionsRequiredForSyncing { get; set; }

        public ObservableProperty<bool> DownloadingMetaInformation { get; set; }

        /// <summary>
        /// Start timestamp text followed directly by the file index, with no separator; device
        /// metas and stored metas pair up only when both parts render identically.
        /// </summary>
        private string UniqueKeyFromMeta(SessionMeta meta) => meta.StartTimestamp.ToString() + meta.FileIndex.ToString();


        /// <summary>
        /// Set by CancelSynchronisationAsync and checked between identification attempts, after the
        /// metadata download and before each session download; a device call already in progress is
        /// not interrupted.
        /// </summary>
        private bool _isCancelled = false;

        /// <summary>
        /// Highest priority number handed out so far. Each batch raises it by the batch size and
        /// each prioritisation raises it by one. For example, with 3 selected sessions it becomes 3
        /// and they are enqueued as 3, 2, 1 in newest-first order; prioritising one afterwards
        /// gives it 4.
        /// </summary>
        private int _lastPriority = 0;
        private PriorityQueue<SessionMeta> _queue = new PriorityQueue<SessionMeta>();

        /// <summary>
        /// Looks up the report for a meta. On a missing key it logs, saves an Unknown-type audit
        /// wrapping the exception, and returns a new detached report, so callers can keep setting
        /// status without failing; changes to that detached report do not show in ProgressReports.
        /// </summary>
        private async Task<SessionSynchronisationProgressReport> GetSessionSynchronisationProgressReportAsync(Dictionary<SessionMeta, SessionSynchronisationProgressReport> reportDictionary, SessionMeta meta, IGenericStorage<string, DeviceCommunicationAudit> auditStorage)
        {
            try
            {
                return reportDictionary[meta];
            }
            catch (KeyNotFoundException KeyEx)
            {
                logger.Info($"GetSessionSynchronisationProgressReport KeyNotFoundException, key={meta.ToString()}");
                DeviceCommunicationAudit deviceCommunicationAudit = new DeviceCommunicationAudit(DeviceCommunicationType.Unknown, null, new ExceptionWrapper(KeyEx), null, null, null);
                await auditStorage.SaveObjectAsync(deviceCommunicationAudit, false);
                return new SessionSynchronisationProgressReport();
            }
        }

        private ObservableProperty<Dictionary<SessionMeta, SessionSynchronisationProgressReport>> _progressReports = new ObservableProperty<Dictionary<SessionMeta, SessionSynchronisationProgressReport>>();

        private static NLog.ILogger logger = NLogManager.GetLogger("/Users/builder/builds/6zwbSxss/0/example/rnd/mobileapps/datalink-xamarin/DataLink/DataLink.Hardware/ScaleSync/ScaleSyncImplementation.cs");

        /// <summary>
        /// The precondition checks run before the try, so throwing them leaves the current state
        /// untouched instead of resetting it through finally. Returns null when a MetasDownloaded
        /// handler declines, and a result with Complete false on cancellation. Other failures leave
        /// as DeviceCommunicationException. The finally block nulls _syncResult, but the object
        /// already returned to the caller stays intact.
        /// </summary>
        public async Task<SynchronisationResult> SynchroniseWithTheDeviceAsync(IHardwareDevice device, ExtraMetaInfo extraMetaInfo, IGenericStorage<SessionMeta, Session> storage, IGenericStorage<string, DeviceCommunicationAudit> auditStorage, IGenericStorage<SessionMeta, SessionUpload> uploadStorage, Type[] scaleTypes, Action<ExtraMetaInfo> uploadStats = null, bool includeGpsLocation = false, bool playsMusic = false)
        {
            if (SyncInProgress.Value)
                throw new ArgumentException($"Synchronisation is already in progress. Please terminate it or wait for it to complete");
            if (device.IsConnecting)
                throw new ArgumentException($"The given device is in process of connecting");
            if (!device.IsConnected)
                await device.ConnectAsync();
            // A non-empty queue means another pass is still draining it.
            if (_queue.Length > 0)
            {
                throw new InvalidOperationException("The device is already synchronising");
            }
            try
            {
                // Clears the previous run's values so that subscribers start from a fresh state.
                ProgressReports.Value = null;
                DownloadingMetaInformation.Value = true;
                SessionsSynced.Value = 0;
                SessionsRequiredForSyncing.Value = 0;
                SyncInProgress.Value = true;
                _syncResult = new SynchronisationResult();

                // Main context
                MainThread.DebugAssertIsOnMainUserInterfaceThread();

                // Gps location
                GpsLocationPoint gpsLocation = null;
                // The position is fetched once, before any device work, and the same point is
                // applied to every session downloaded in this pass.
                if (includeGpsLocation)
                {
                    GpsLocationPoint gpsLocationResult = await GpsLocationService.GetGpsPositionAsLatitudeLongitudeAsync(true);
                    gpsLocation = gpsLocationResult;
                }

                // Device work stays on the main thread, where the BLE channel must be used; its
                // awaits don't block the UI.
                return await new Func<Task<SynchronisationResult>>(async () =>
                {
                    // Stays null until some scale type confirms compatibility; the outer catch
                    // uses ?. because failures can happen before that.
                    IDeviceDetection deviceIdentification = null;
                    try
                    {
                        // Device names containing these markers fix both the channel key and a
                        // single scale type, bypassing the scaleTypes argument; other names use a
                        // null key and try every type in scaleTypes. The second check runs later,
                        // so it wins if a name matches both.
                        var isXRP2i = device.Name?.Contains("XRP2i") ?? false;
                        var channelKey = isXRP2i ? "6e400001-b5a3-f393-e0a9-e50e24dcca9e:6e400002-b5a3-f393-e0a9-e50e24dcca9e:6e400003-b5a3-f393-e0a9-e50e24dcca9e" : null;
                        var isXRS2i = device.Name?.Contains("XRS2i") == true || device.Name?.Contains("SRS2i") == true;
                        if (isXRS2i)
                            channelKey = "6e400001-b5a3-f393-e0a9-e50e24dcca9e:6e400002-b5a3-f393-e0a9-e50e24dcca9e:6e400003-b5a3-f393-e0a9-e50e24dcca9e";
                        var channel = await device.GetChannelAsync(channelKey);
                        _syncResult.Complete = false;
                        var scaleTypesForTesting = isXRP2i ? new Type[] { typeof(Scales.LegacyScpDevices.Xrp2OrLegacyXrsDevice) } : scaleTypes;
                        if (isXRS2i)
                            scaleTypesForTesting = new Type[] { typeof(Scales.ModernScpDevices.Xrs2Device) };
                        // Types are tried in order, and the first one whose compatibility probe
                        // succeeds is used, ending the loop. A probe that throws aborts the whole
                        // sync rather than moving on to the next type.
                        foreach (var scaleType in scaleTypesForTesting)
                        {
                            if (_isCancelled)
                                break;
                            // Activator.CreateInstance needs each type to have a public
                            // parameterless constructor.
                            var deviceIdentificationAbstract = Activator.CreateInstance(scaleType) as IDeviceDetection;
                            deviceIdentificationAbstract.Channel = channel;
                            // Snapshot of the log count, so that only the entries produced by this
                            // probe go into its audit; the metadata and per-session audits use the
                            // same pattern.
                            var count = deviceIdentificationAbstract.DeviceLogs.Count;
                            try
                            {
                                var isCompatiblePhysicalDeviceConnected = await deviceIdentificationAbstract.IsCompatiblePhysicalDeviceConnected();
                                if (!isCompatiblePhysicalDeviceConnected.success)
                                {
                                    // Detaches the channel from a rejected candidate before the
                                    // next type is tried.
                                    deviceIdentificationAbstract.Channel = null;
                                    continue;
                                }
                                // Receives the extra information reported by the probe, and is
                                // called only when the probe succeeds.
                                uploadStats?.Invoke(isCompatiblePhysicalDeviceConnected.extraMetaInfo);
                            }
                            catch (Exception Ex)
                            {
                                var logs = deviceIdentificationAbstract.DeviceLogs.Skip(count).ToList();
                                var dcEx = new DeviceCommunicationException(Ex, logs, deviceIdentificationAbstract.DeviceLogs, DeviceCommunicationType.ScaleIdentification);
                                var dcAuditFromException = new DeviceCommunicationAudit(DeviceCommunicationType.ScaleIdentification, logs, new ExceptionWrapper(dcEx), null, null);
                                await auditStorage.SaveObjectAsync(dcAuditFromException, true);
                                throw dcEx;
                            }
                            deviceIdentification = deviceIdentificationAbstract;
                            var fullSuccessLogs = deviceIdentificationAbstract.DeviceLogs.Skip(count).ToList();
                            _syncResult.SuccessfulIdAudit = new DeviceCommunicationAudit(DeviceCommunicationType.ScaleIdentification, fullSuccessLogs, null, null, null);
                            await auditStorage.SaveObjectAsync(_syncResult.SuccessfulIdAudit, true);
                            break;
                        }
                        if (_isCancelled)
                            return _syncResult;
                        // Reached when no type matched; the outer catch wraps this as an Unknown
                        // DeviceCommunicationException.
                        if (deviceIdentification == null)
                            throw new Exception("Failed to identify any device.");
                        // The identified detector doubles as the session retriever for the rest of
                        // the pass.
                        ISessionRetrieval sessionRetriever = deviceIdentification as ISessionRetrieval;
                        _retrieval = sessionRetriever;
                        var logCountBeforeMetaDownload = deviceIdentification.DeviceLogs.Count;
                        HashSet<SessionMeta> iMetaData;
                        try
                        {
                            iMetaData = await sessionRetriever.DownloadMetaInformationAsync(extraMetaInfo);

                            ExtraMetaInfoReceived?.Invoke(this, new ExtraMetaInfoEventArgs(extraMetaInfo));
                        }
                        catch (Exception Ex)
                        {
                            var logs = deviceIdentification.DeviceLogs.Skip(logCountBeforeMetaDownload).ToList();
                            var dcEx = new DeviceCommunicationException(Ex, logs, deviceIdentification.DeviceLogs, DeviceCommunicationType.MetasDownload);
                            var dcAuditFromException = new DeviceCommunicationAudit(DeviceCommunicationType.MetasDownload, logs, new ExceptionWrapper(dcEx), null, null);
                            await auditStorage.SaveObjectAsync(dcAuditFromException, true);
                            throw dcEx;
                        }

                        // Errors from playing music are swallowed, so they never affect the sync.
                        if (playsMusic)
                        {
                            try
                            {
                                await sessionRetriever.PlayMusic();
                            }
                            catch { }
                        }

                        // Forces a full collection and blocks until pending finalizers finish; the
                        // same pause follows each session and the end of the pass.
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                        var metaDownloadLogs = deviceIdentification.DeviceLogs.Skip(logCountBeforeMetaDownload).ToList();
                        // Unlike the other audits, this one also carries the downloaded meta list.
                        DeviceCommunicationAudit metaAuditLog = new DeviceCommunicationAudit(DeviceCommunicationType.MetasDownload, metaDownloadLogs, null, null, iMetaData.ToList());
                        await auditStorage.SaveObjectAsync(metaAuditLog, true);
                        _syncResult.MetaDataAudit = metaAuditLog;

                        // A device with no sessions yields an empty report dictionary and Complete
                        // true; MetasDownloaded is not raised and nothing is queued.
                        if (!iMetaData.Any())
                        {
                            _progressReports.Value = new Dictionary<SessionMeta, SessionSynchronisationProgressReport>();
                            _syncResult.Complete = true;
                            return _syncResult;
                        }
                        if (_isCancelled)
                            return _syncResult;

                        // The first meta's model and serial number pick which stored sessions the
                        // whole device list is compared against.
                        var meta = iMetaData.First();
                        var storedMetas = await storage.GetPrimaryKeysForAllStoredObjectsAsync();
                        var existingMetas = storedMetas.Where(m => m.DeviceModel == meta.DeviceModel && m.DeviceSerialNumber == meta.DeviceSerialNumber).ToList();
                        // If two stored metas produce the same key, ToDictionary throws and the
                        // pass ends through the outer catch.
                        var metasByKey = existingMetas.ToDictionary(m => UniqueKeyFromMeta(m), m => m);
                        // Keyed by device meta, it keeps only device metas that have a stored
                        // counterpart whose uniqueness is anything other than DifferentSession.
                        var uniquenessDictionary = iMetaData.Select(onDeviceMeta =>
                        {
                            string key = UniqueKeyFromMeta(onDeviceMeta);
                            SessionMeta storedMeta = metasByKey.ContainsKey(key) ? metasByKey[key] : null;
                            if (storedMeta != null)
                                return new UniquenessPair
                                {
                                    DeviceMeta = onDeviceMeta,
                                    StoredMeta = metasByKey[key],
                                    Uniqueness = sessionRetriever.ComputeUniquenessForSessions(storedMeta, onDeviceMeta)
                                };
                            return null;
                        }).Where(p => p != null && p.Uniqueness != SessionUniqueness.DifferentSession).ToDictionary(p => p.DeviceMeta, p => p);
                        // Newest sessions first; sessions with equal timestamps are ordered by
                        // higher file index first.
                        var sortedMetas = iMetaData.OrderByDescending(s => s.StartTimestamp).ThenByDescending(s => s.FileIndex).ToList();

                        // Selects metas with no matched stored session, plus matched ones marked
                        // SameSessionDifferentData. For example, device metas A (unmatched), B
                        // (matched with another uniqueness) and C (SameSessionDifferentData) give
                        // A and C; B is not downloaded.
                        List<SessionMeta> result = sortedMetas.Where(m => !uniquenessDictionary.ContainsKey(m) || (uniquenessDictionary.ContainsKey(m) && uniquenessDictionary[m].Uniqueness == SessionUniqueness.SameSessionDifferentData)).ToList();

                        if (MetasDownloaded != null)
                        {
                            var cls = new TaskCompletionSource<bool>();
                            MetasDownloaded(result, cls);
                            var callbackResult = await cls.Task;
                            if (!callbackResult)
                                return null;
                        }
                        // Every device meta gets a report, not only the queued ones; matched
                        // sessions that are skipped start as Downloaded, and all others start as
                        // NotDownloaded.
                        var dict = new Dictionary<SessionMeta, SessionSynchronisationProgressReport>();
                        foreach (var m in sortedMetas)
                        {
                            var cls = new SessionSynchronisationProgressReport();
                            cls.Meta = m;
                            if (uniquenessDictionary.ContainsKey(m))
                                cls.StoredMeta = uniquenessDictionary[m].StoredMeta;
                            cls.Status.Value = uniquenessDictionary.ContainsKey(m) && uniquenessDictionary[m].Uniqueness != SessionUniqueness.SameSessionDifferentData ? SessionSynchronisationStatus.Downloaded : SessionSynchronisationStatus.NotDownloaded;
                            dict.Add(m, cls);
                        }
                        _progressReports.Value = dict;
                        // Only the selected sessions count toward the total.
                        SessionsRequiredForSyncing.Value = result.Count();
                        DownloadingMetaInformation.Value = false;
                        if (extraMetaInfo != null)
                            extraMetaInfo.NumberOfNewSessionsInDevice = result.Count();
                        _lastPriority += result.Count();
                        int priority = _lastPriority;
                        foreach (var meta2 in result)
                            _queue.Enqueue(priority--, meta2);

                        Dictionary<SessionMeta, DeviceCommunicationAudit> results = new Dictionary<SessionMeta, DeviceCommunicationAudit>();
                        List<SessionMeta> successfullySynced = new List<SessionMeta>();

                        // Stops when the queue empties or when cancellation is requested; anything
                        // left in the queue is discarded by the finally block.
                        while (_queue.Length > 0 && !_isCancelled)
                        {
                            var metaFromQueue = _queue.Dequeue().Item2;
                            var logCountBeforeSessionDownload = sessionRetriever.DeviceLogs.Count;
                            var syncReport = (await GetSessionSynchronisationProgressReportAsync(_progressReports.Value, metaFromQueue, auditStorage));
                            syncReport.Status.Value = SessionSynchronisationStatus.DownloadInProgress;

                            try
                            {
                                var session = await sessionRetriever.DownloadSessionAsync(metaFromQueue);
                                if (includeGpsLocation)
                                {
                                    session.Latitude = gpsLocation?.Latitude;
                                    session.Longitude = gpsLocation?.Longitude;
                                }
                                // The audit stores the session, the meta and the logs produced by
                                // this download; SessionAuditKey links the stored session back to
                                // its audit.
                                DeviceCommunicationAudit audit = new DeviceCommunicationAudit(DeviceCommunicationType.SessionDownload, sessionRetriever.DeviceLogs.Skip(logCountBeforeSessionDownload).ToList(), null, session, null, metaFromQueue);
                                audit.Session.SessionAuditKey = audit.UniqueIdentifier;
                                await auditStorage.SaveObjectAsync(audit, true);

                                // When a matched stored copy exists, it is deleted from session
                                // storage and upload storage before the new session is saved; a
                                // missing upload record is ignored.
                                var metaToDelete = uniquenessDictionary.ContainsKey(metaFromQueue) ? uniquenessDictionary[metaFromQueue].StoredMeta : null;
                                if (metaToDelete != null)
                                {
                                    await storage.DeleteObjectAsync(metaToDelete);
                                    try
                                    {
                                        await uploadStorage.DeleteObjectAsync(metaToDelete);
                                    }
                                    catch (ObjectNotFoundInStorageException) { }

                                }
                                await storage.SaveObjectAsync(audit.Session, true);
                                results[metaFromQueue] = audit;
                                successfullySynced.Add(metaFromQueue);
                                var progressReport = (await GetSessionSynchronisationProgressReportAsync(_progressReports.Value, metaFromQueue, auditStorage));
                                progressReport.Audit.Value = audit;
                                // StoredMeta now refers to the device meta the new copy was
                                // downloaded from.
                                progressReport.StoredMeta = metaFromQueue;
                                progressReport.Status.Value = SessionSynchronisationStatus.Downloaded;
                            }
                            catch (Exception Ex)
                            {
                                // A failed session is audited and marked FailedToDownload, and the
                                // loop moves on, so one bad session does not end the pass.
                                var dcEx = new DeviceCommunicationException(Ex, sessionRetriever.DeviceLogs.Skip(logCountBeforeSessionDownload).ToList(), deviceIdentification.DeviceLogs, DeviceCommunicationType.SessionDownload);
                                var failureAudit = new DeviceCommunicationAudit(DeviceCommunicationType.SessionDownload, sessionRetriever.DeviceLogs.Skip(logCountBeforeSessionDownload).ToList(), new ExceptionWrapper(dcEx), null, null, metaFromQueue);
                                await auditStorage.SaveObjectAsync(failureAudit, true);
                                var progressReport = _progressReports.Value[metaFromQueue];
                                progressReport.Audit.Value = failureAudit;
                                progressReport.Status.Value = SessionSynchronisationStatus.FailedToDownload;
                            }
                            finally
                            {
                                System.GC.Collect();
                                System.GC.WaitForPendingFinalizers();
                                // Counts attempts, whether they succeed or fail.
                                SessionsSynced.Value++;
                            }
                        }
                        // Take stock of what happened to the data
                        var newSessionsDownloaded = iMetaData.Where(m => !uniquenessDictionary.ContainsKey(m)).Where(m => results.ContainsKey(m)).Select(m => results[m]);
                        // Downloaded sessions with no matched stored counterpart.
                        _syncResult.NewSessions = new HashSet<DeviceCommunicationAudit>(newSessionsDownloaded);
                        // Downloaded sessions that had a matched stored counterpart and replaced
                        // it.
                        var updatedSessions = iMetaData.Where(m => uniquenessDictionary.ContainsKey(m)).Where(m => results.ContainsKey(m)).Select(m => results[m]);
                        _syncResult.UpdatedSessions = new HashSet<DeviceCommunicationAudit>(updatedSessions);

                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();

                        // Failed session downloads still allow Complete to be true; only
                        // cancellation keeps it false.
                        if (!_isCancelled)
                            _syncResult.Complete = true;

                        return _syncResult;
                    }
                    catch (DeviceCommunicationException Ex)
                    {
                        // Errors already wrapped pass through unchanged.
                        throw Ex;
                    }
                    catch (Exception Ex)
                    {
                        // Any other error is wrapped as Unknown, with whatever device logs exist
                        // by then.
                        throw new DeviceCommunicationException(Ex, null, deviceIdentification?.DeviceLogs, DeviceCommunicationType.Unknown);
                    }
                })();
            }
            finally
            {
                // Runs on success, cancellation, a null return or an exception. Emptying the queue
                // lets the next call pass its empty-queue check; _retrieval and the event
                // subscriptions are left as they are.
                _queue.Clear();
                _isCancelled = false;
                _lastPriority = 0;
                _syncResult = null;
                SyncInProgress.Value = false;
                SessionsSynced.Value = 0;
                ProgressReports.Value = null;
                DownloadingMetaInformation.Value = false;
            }
        }

        private SynchronisationResult _syncResult;
        /// <summary>
        /// Does nothing when idle; otherwise sets the flag and polls every 200 ms until the sync's
        /// finally block has run. The flag is not checked while the sync awaits a MetasDownloaded
        /// handler, so cancelling waits for that handler too.
        /// </summary>
        public async Task CancelSynchronisationAsync()
        {
            if (!SyncInProgress.Value)
                return;
            _isCancelled = true;
            while (SyncInProgress.Value)
                await Task.Delay(200);
        }

        /// <summary>
        /// Ignored when idle or when the meta is not queued, for example because it was already
        /// dequeued or was never selected; otherwise the meta gets a priority number above every
        /// one assigned so far.
        /// </summary>
        public void PrioritiseSessionDownload(SessionMeta meta)
        {
            if (!SyncInProgress.Value)
                return;
            if (!_queue.Contains(meta))
                return;
            _queue.IncreasePriority(++_lastPriority, meta);
        }
    }
}
