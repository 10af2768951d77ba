using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;

namespace DataLink.Cloud.MiHubLivestock.Implementations
{
    public partial class CloudSynchroniser
    {
        /// <summary>
        /// Asks the livestock service, per farm, which of the pending sessions it already holds
        /// unchanged (SessionsExist). Those are stored as uploaded and left out of the returned
        /// list; outdated and unknown sessions stay pending. When the question fails, every session
        /// stays pending and its upload reports the problem.
        /// </summary>
        public async Task<List<SessionUpload>> SkipSessionsAlreadyOnLivestockAsync(List<SessionUpload> pending,
            IMiHubLivestockService connection, IGenericStorage<SessionMeta, SessionUpload> uploadStorage)
        {
            var remaining = new List<SessionUpload>(pending);
            foreach (var farm in pending.GroupBy(u => u.FarmId.Value))
            {
                IEnumerable<SessionMetaUniqueness> answers;
                try
                {
                    answers = (await connection.CheckIfSessionsWereAlreadyUploaded(farm.Key, farm.Select(u => u.SessionMeta).ToList())).ToList();
                }
                catch (System.Exception)
                {
                    continue;
                }

                foreach (var upload in farm)
                {
                    if (answers.Any(a => a.Uniqueness == SessionUniqueness.Exists && a.Meta.Equals(upload.SessionMeta)))
                    {
                        upload.ExistsOnLivestock = true;
                        upload.SuccessfullyUploadedToLivestock = true;
                        upload.LastLivestockUploadException = null;
                        await uploadStorage.SaveObjectAsync(upload, true);
                        remaining.Remove(upload);
                    }
                }
            }
            return remaining;
        }
    }
}
