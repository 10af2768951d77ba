/*
 * Turns the per-session progress reports from a scale download into display rows. Rows are sorted
 * by start time, newest first, and for equal start times by the higher file index first. Each
 * SessionLine wraps one report and reads its meta and status on every get, so its texts follow
 * that report object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.UI.Helpers;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// The sessions of the connected scale, newest first, as the last download reported them:
    /// name, record count and download state.
    /// </summary>
    public class DeviceSessionListViewModel : ObservableObject
    {
        readonly IScaleSynchronisation _scaleSynchronisation;
        readonly ICloudSynchroniser _cloudSynchroniser;
        readonly Func<string, string, Task> _alert;
        readonly IHardwareDevice _device;
        readonly IMiHubLivestockService _livestockService;

        public DeviceSessionListViewModel(Dictionary<SessionMeta, SessionSynchronisationProgressReport> sessions, IScaleSynchronisation scaleSynchronisation, ICloudSynchroniser cloudSynchroniser, Func<string, string, Task> alert, IHardwareDevice device, string deviceName, IMiHubLivestockService livestockService)
        {
            _scaleSynchronisation = scaleSynchronisation;
            _cloudSynchroniser = cloudSynchroniser;
            _alert = alert;
            _device = device;
            _livestockService = livestockService;
            DeviceName = deviceName;
            // A null dictionary gives an empty list. Only the values are used, not the keys. For
            // example, two reports with the same start time and file indexes 3 and 5 list index 5
            // first. ToList fixes the rows at construction, so reports added to the dictionary
            // later do not appear.
            Sessions = (sessions?.Values ?? Enumerable.Empty<SessionSynchronisationProgressReport>())
                .OrderByDescending(r => r.Meta.StartTimestamp).ThenByDescending(r => r.Meta.FileIndex)
                .Select(r => new SessionLine(r)).ToList();
        }

        public string DeviceName { get; }

        public IList<SessionLine> Sessions { get; }

        /// <summary>
        /// One session row: its name, "n records" and the download state.
        /// </summary>
        public class SessionLine
        {
            public SessionLine(SessionSynchronisationProgressReport report)
            {
                // The report is kept by reference, so the row's name, count and state always
                // reflect what that report object holds now.
                Report = report;
            }

            public SessionSynchronisationProgressReport Report { get; }

            public string SessionName => Report.Meta.FileName;

            /// <summary>
            /// Exactly 1 record uses the singular text. Every other count, including 0, is
            /// formatted into the plural text.
            /// </summary>
            public string Records => Report.Meta.NumberOfRecords == 1 ? Translations.Translations.SessionViewModelOneRecord : string.Format(Translations.Translations.SessionViewModelRecordds, Report.Meta.NumberOfRecords);

            public string Status
            {
                get
                {
                    // Each known download state maps to its own translated text.
                    switch (Report.Status.Value)
                    {
                        case SessionSynchronisationStatus.Downloaded: return Translations.Translations.SessionViewModelDownloaded;
                        case SessionSynchronisationStatus.DownloadInProgress: return Translations.Translations.SessionViewModelDownloading;
                        case SessionSynchronisationStatus.MarkedForDownload: return Translations.Translations.SessionViewModelWaitingForDownload;
                        case SessionSynchronisationStatus.FailedToDownload: return Translations.Translations.SessionViewModelFailedToDownload;
                        // Any other status value shows the unknown text.
                        default: return Translations.Translations.SessionViewModelUnknown;
                    }
                }
            }
        }
    }
}
