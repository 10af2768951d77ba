/*
 * Saves and reloads the ApplicationModel state as one whole object.
 */
using DataLink.DataLinkLogic;

namespace DataLink.Services
{
    public interface IApplicationModelRetrieval
    {
        void SaveApplicationState(ApplicationModel state);

        ApplicationModel GetApplicationState();
    }
}
