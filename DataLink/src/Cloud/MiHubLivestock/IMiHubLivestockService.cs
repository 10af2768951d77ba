/*
 * Declares the app's contract with the livestock cloud service: HTTP client setup and ping, token
 * and login handling, and user, farm and device records. It also covers session upload with
 * duplicate checks, exception and info logging, and animal-movement integration requests. It
 * extends INotifyPropertyChanged, so binding code can watch properties such as
 * LoginCredentialsValid. Most members are async, with GetUserName, GetMiHubUserId and LoadToken
 * among the synchronous ones.
 */
using DataLink.Hardware.Scales.DataModel;
using DataLink.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using ValueTuple = System.ValueTuple<string, int, string>;

namespace DataLink.Cloud.MiHubLivestock
{
    public interface IMiHubLivestockService : INotifyPropertyChanged
    {
        void SetupHttpClient(string proxyIpAddress);
        Task<bool> PingMiHubLivestockAsync();

        #region Tokens

        void LoadToken();
        Task CompletelyRemoveTokenAsync();

        #endregion

        #region Fetch EID & Weigh Records

        Task<Dictionary<int, string>> GetEidsForFarm();

        /// <summary>
        /// Weights for the named session come back grouped under int keys, each holding a list of
        /// floats.
        /// </summary>
        Task<Dictionary<int, List<float>>> GetWeightRecordsForSessionAsync(string sessionName);
        Task<string> GetUserNameAsync();
        string GetUserName();
        string GetMiHubUserId();
        Task<JsonWebToken> GetTokenAsync();

        #endregion

        #region Login & LogOut

        Task<string> LoginAsync(string username, string password);
        Task LogoutAsync();
        bool LoginCredentialsValid { get; }
        Task ResetPasswordAsync(string email);
        Task RefreshAndCheckTokenAsync();

        #endregion

        #region Register New User

        Task RegisterUserAsync(RegisterUserModel registration);

        #endregion

        #region Farms
        /// <summary>
        /// Takes the farm name, country and region together for one farm id.
        /// </summary>
        Task UpdateFarm(int farmId, string farmName, string country, string region);
        Task CleanDefaultFarm();
        /// <summary>
        /// defaultFarmId is nullable for when no default farm is set; each tuple holds a string, an int
        /// and another string.
        /// </summary>
        Task<(int? defaultFarmId, List<(string farm, int id, string country)> Farms)> GetFarmsAsync();
        Task<string> GetFarmName(int farmId);

        #endregion

        #region Upload Sessions

        /// <summary>
        /// Upload errors come back as the returned UploadErrorException value, so a caller inspects
        /// the result.
        /// </summary>
        Task<UploadErrorException> UploadSessionToCloudAsync(SessionUpload upload);

        #endregion

        #region Logging

        Task LogExceptionToAuditStorageAsync(System.Exception exception, int? farmId = null, string farmName = null);
        /// <summary>
        /// farmId is a string here and in LogKibanaInfoMessage but an int? in
        /// LogExceptionToAuditStorageAsync, so callers format it themselves.
        /// </summary>
        Task LogKibanaExceptionAsync(ExceptionWrapper exception, System.DateTime timestamp, string farmId = null, string farmName = null);
        Task LogKibanaInfoMessage(string message, string farmId = null, string farmName = null);
        #endregion

        #region Audit

        /// <summary>
        /// Takes a farm id with the candidate metas and returns SessionMetaUniqueness results,
        /// which a sync can use to avoid uploading a session twice.
        /// </summary>
        Task<IEnumerable<SessionMetaUniqueness>> CheckIfSessionsWereAlreadyUploaded(int farmId, IEnumerable<SessionMeta> sessionMetas);

        #endregion

        #region Animal Movements
        Task<AnimalTransferResponse> SendIntegrationRequestAsync(AnimalTransferModel transfer);
        Task<NaitLoginResponse> CheckNaitUsernameAndPasswordAsync(string username, string password, string naitNumber, bool isStaging);
        #endregion

        #region Testing
        Task DeleteTestUserAsync();
        #endregion

        Task UpdateUser(string country, string region);

        Task SynchroniseUserTrackingEventsAsync();

        Task SynchroniseDeviceRegistrationAsync();

        Task<string> GetDeviceVersion(string device);

        Task RegisterDeviceAsync(string model, string serialNumber, string firmwareVersion);
    }
}
