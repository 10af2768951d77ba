using System.Threading.Tasks;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;

namespace DataLink.Services
{
    /// <summary>
    /// Keeps the single ApplicationModel in generic storage under its fixed primary key; a fresh
    /// model is returned until one has been saved.
    /// </summary>
    public class ApplicationModelRetrievalService : IApplicationModelRetrieval
    {
        public ApplicationModel GetApplicationState()
        {
            var key = new ApplicationModel().GetPrimaryKey();
            // Run off the caller's context, so a UI thread waiting here cannot deadlock the load.
            var state = Task.Run(() => GenericStorage<string, ApplicationModel>.SharedInstance.TryLoadObjectAsync(key)).Result;
            return state ?? new ApplicationModel();
        }

        public void SaveApplicationState(ApplicationModel state)
        {
            Task.Run(() => GenericStorage<string, ApplicationModel>.SharedInstance.SaveObjectAsync(state)).Wait();
        }
    }
}
