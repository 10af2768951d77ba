/*
 * Names the four modes of creating a NAIT movement, including an update to dead status.
 */
namespace DataLink.UI.ViewModels.AnimalMovementIntegrations
{
    public enum CreateNaitMovementMode
    {
        Registration,
        Sending,
        Receiving,
        UpdateStatusToDead
    }   
}
