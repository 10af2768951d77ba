/*
 * Holds a single Task-returning callback that shows the NAIT settings.
 */
using System.Threading.Tasks;

namespace DataLink.UI.ViewModels.AnimalMovementIntegrations
{
    public interface IShowNaitSettingsDelegate
    {
        Task ShowNaitSettingsAsync();
    }
}
