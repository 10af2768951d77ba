/*
 * Movement kinds with explicit numeric codes: Nait members sit in the 200s, Nlis members in the
 * 300s, and Unknown is zero, the enum default.
 */
namespace DataLink.Cloud.MiHubLivestock
{
    public enum AnimalMovementTypes
    {
        Unknown = 0,
        NaitRegistration = 201,
        NaitDeRegistration = 202,
        NaitReceive = 203,
        NaitSend = 204,
        NaitUpdateStatusToDead = 206,
        NlisProducer = 301,
        NlisAgent = 302,
        NlisSaleYardIn = 303,
        NlisSaleYardOut = 304,
        NlisThirdParty = 305,
        NlisUpdateStatusToDead = 306
    }
}
