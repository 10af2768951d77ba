/*
 * Reconciles the observable Sessions list with the stored session keys instead of rebuilding it.
 * Rows whose meta is no longer stored are removed, and each new meta gets a row inserted at its
 * sorted position. Every row, old or new, is then refreshed in turn. Each new row starts from a
 * progress report whose status is Downloaded.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.UI.Helpers;

namespace DataLink.UI.ViewModels.SessionList
{
    /// <summary>
    /// Every session kept on the phone, newest first, each with its upload progress.
    /// </summary>
    public class SessionListViewModel : ObservableObject
    {
        readonly ICloudSynchroniser _cloudSynchroniser;
        readonly IMiHubLivestockService _livestockService;

        public SessionListViewModel(ICloudSynchroniser cloudSynchroniser, IMiHubLivestockService livestockService)
        {
            _cloudSynchroniser = cloudSynchroniser;
            _livestockService = livestockService;
        }

        public ObservableCollection<SessionViewModel> Sessions { get; } = new ObservableCollection<SessionViewModel>();

        /// <summary>
        /// Reads the stored sessions; a session already listed keeps its row and is refreshed.
        /// </summary>
        public async Task LoadAsync()
        {
            // Sorted with the newest start time first; equal start times fall back to the higher
            // file index first.
            var metas = (await GenericStorage<SessionMeta, Session>.SharedInstance.GetPrimaryKeysForAllStoredObjectsAsync())
                .OrderByDescending(m => m.StartTimestamp).ThenByDescending(m => m.FileIndex).ToList();
            foreach (var gone in Sessions.Where(s => !metas.Contains(s.Meta)).ToList())
                Sessions.Remove(gone);
            for (var i = 0; i < metas.Count; i++)
            {
                var row = Sessions.FirstOrDefault(s => s.Meta.Equals(metas[i]));
                if (row == null)
                {
                    var report = new SessionSynchronisationProgressReport { Meta = metas[i] };
                    report.Status.Value = SessionSynchronisationStatus.Downloaded;
                    row = new SessionViewModel(report, _cloudSynchroniser, _livestockService);
                    // Inserting at i puts a new session at its sorted index, so a new newest
                    // session goes to index 0. Existing rows are refreshed where they are and are
                    // never moved.
                    Sessions.Insert(i, row);
                }
                await row.RefreshAsync();
            }
        }
    }
}
