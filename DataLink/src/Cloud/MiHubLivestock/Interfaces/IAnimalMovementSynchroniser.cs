/*
 * Declares the animal-transfer upload run. Callers pass the string-keyed transfer storage and the
 * cloud service, then watch the settable SyncInProgress and UploadsInProgress properties.
 * CancelSynchronisationAsync stops a run.
 */
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataLink.Cloud.MiHubLivestock.Interfaces
{
    public interface IAnimalMovementSynchroniser
    {
        ObservableProperty<bool> SyncInProgress { get; set; }
        Task CancelSynchronisationAsync();
        ObservableProperty<List<AnimalTransferModelUpload>> UploadsInProgress { get; set; }
        Task<IEnumerable<AnimalTransferModelUpload>> SynchroniseTransfersWithLivestockAsync(IGenericStorage<string, AnimalTransferModelUpload> uploadStorage, IMiHubLivestockService connection);
    }
}
