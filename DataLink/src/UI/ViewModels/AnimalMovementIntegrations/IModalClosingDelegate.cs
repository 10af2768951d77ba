/*
 * Holds a single callback through which a modal can be asked to close.
 */
namespace DataLink.UI.ViewModels.AnimalMovementIntegrations
{
    public interface IModalClosingDelegate
    {
        void CloseModal();
    }
}
