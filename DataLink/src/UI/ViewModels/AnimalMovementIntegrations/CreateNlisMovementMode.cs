/*
 * Names the four modes of creating an NLIS movement, including third-party ones and a dead-status
 * update.
 */
namespace DataLink.UI.ViewModels.AnimalMovementIntegrations
{
    public enum CreateNlisMovementMode
    {
        Sending,
        Receiving,
        ThirdParty,
        UpdateDeadStatus
    }
}
