/*
 * Receives a whole list of transfer upload results in one call.
 */
using System.Collections.Generic;

namespace DataLink.Cloud.MiHubLivestock.Interfaces
{
    public interface IAnimalMovementNotificationService
    {
        void NotifyMovementResults(List<AnimalTransferModelUpload> results);
    }
}
