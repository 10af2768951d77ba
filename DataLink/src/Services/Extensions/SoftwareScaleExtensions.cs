/*
 * Builds a SoftwareScale set up from app state. Location use comes from the stored
 * IncludeLocationInEmail setting, or false when no state exists, and the scale shares the session
 * and farm-allocation storages. The static header names are then set from translations, so they
 * apply to every SoftwareScale, not only this one.
 */
using DataLink.CrossCutting;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.UI.Translations;

namespace DataLink.Services.Extensions
{
    public static class SoftwareScaleExtensions
    {
        public static SoftwareScale CreateSoftwareScale()
        {
            var useLocation = BasicDependencyService.Get<IApplicationModelRetrieval>().GetApplicationState()?.IncludeLocationInEmail ?? false;
            var softScale = new SoftwareScale(useLocation, GenericStorage<SessionMeta, Session>.SharedInstance, GenericStorage<SessionMeta, SessionFarmAllocation>.SharedInstance);
            SoftwareScale.KWeightHeaderName = Translations.kWeightHeaderName;
            SoftwareScale.KAnimalCountHeaderName = Translations.kAnimalCountHeaderName;
            SoftwareScale.KDateHeaderName = Translations.kDateHeaderName;
            SoftwareScale.KTimeHeaderName = Translations.kTimeHeaderName;
            SoftwareScale.KVidHeaderName = Translations.kVIDHeaderName;
            return softScale;
        }
    }
}
