/*
 * Wraps the livestock cloud API for the app: it logs users in, keeps their JSON web token in the
 * persisted application state, signs and sends requests, and calls the farm, session-upload,
 * integration, device-registration and logging endpoints. Most authenticated calls go through
 * SignAndSendRequestAsync, which first refreshes the token through RefreshAndCheckTokenAsync when
 * it reports NeedsRefresh, then adds a bearer header and hands the request to ClientSendAsync. The
 * token is cached in _token after the first GetToken or GetTokenAsync. It is written back through
 * SetTokenAsync, which also updates LoginCredentialsValid and raises PropertyChanged. The
 * constructors build the HTTP clients through SetupHttpClient, and the proxy state it sets is
 * static, so every instance and the static BaseUrl share it. The two synchronise methods lock the
 * same UserTrackingService.Mutex, so device registration and activity uploads run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Xamarin.Forms;
using System.Threading.Tasks;
using T = System.Threading.Tasks.Task;
using System.Net.WebSockets;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using DataLink.Hardware.Scales.DataModel;
using DraviNex.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using DataLink.Hardware.Helpers;
using TT = DraviNex.Portable;
using DataLink.DataLinkLogic;
using DataLink.Services;
using System.Xml;
using DataLink.UI.Translations;
using DataLink.Model;
using MoreLinq;
using static DataLink.Cloud.MiHubLivestock.MiHubLivestockService;
using DataLink.Services.WeightUpload;
using DraviNex;
using DraviNex.Xr3.HubModels;
namespace DataLink.Cloud.MiHubLivestock
{
    /// <summary>
    /// Implements the service interface and raises PropertyChanged for LoginCredentialsValid and
    /// UseBackgroundClient, so bound UI can react to login and client changes.
    /// </summary>
    public class MiHubLivestockService : IMiHubLivestockService, INotifyPropertyChanged
    {
        /// <summary>
        /// Matched as a substring of the server's message in DetermineResponseCode to tell a locked
        /// account apart from plain bad credentials.
        /// </summary>
        private const string TooManyTriesPartialServerMessage = "Too many incorrect login attempts";

        const string tokenSettingKey = "mihublivestock_token";
        /// <summary>
        /// Main client for most requests, with no explicit timeout. It is rebuilt by
        /// SetupHttpClient whenever the proxy setting changes.
        /// </summary>
        private HttpClient client;
        /// <summary>
        /// Short-timeout client (20 seconds, set in SetupHttpClient), used for the ping and for
        /// token refresh so these fail fast.
        /// </summary>
        private HttpClient quickClient;
        /// <summary>
        /// Kept so that the next SetupHttpClient call on Android can detach the certificate
        /// callback from the old handler before replacing it.
        /// </summary>
        private HttpClientHandler _clientHandler;
        IVersionCheck _versionChecker;
        string _mobileDeviceSoftwareSerialNumber;
        /// <summary>
        /// With a proxy enabled the scheme is rewritten from https to http, so proxied traffic goes
        /// over plain HTTP; otherwise the configured base URL is used unchanged.
        /// </summary>
        public static string BaseUrl => _proxyEnabled ? DataLink.Constants.Environment.LivestockBaseUrl.Replace("https:", "http:") : DataLink.Constants.Environment.LivestockBaseUrl;
        private HttpClient backgroundClient;
        /// <summary>
        /// Backing flag only; the getter below also requires a background client and an enabled
        /// proxy, so setting this alone does not route requests.
        /// </summary>
        private bool useBackgroundClient = false;
        /// <summary>
        /// Reads true only when all three hold: a background client exists, a proxy is enabled and
        /// the flag is set. The setter ignores the value when there is no background client but
        /// still raises PropertyChanged.
        /// </summary>
        public bool UseBackgroundClient {
            get {
                return backgroundClient != null && _proxyEnabled && useBackgroundClient;
            }
            set {
                if (backgroundClient != null) useBackgroundClient = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Single funnel for unsigned sends. It uses the background client when UseBackgroundClient
        /// is true, and otherwise builds the main client on demand with the current proxy address
        /// before sending.
        /// </summary>
        private async Task<HttpResponseMessage> ClientSendAsync(HttpRequestMessage request) {
            if (UseBackgroundClient) return await backgroundClient.SendAsync(request);
            if (client == null) SetupHttpClient(_currentProxyIpAddress);
            return await client.SendAsync(request);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Cached token, filled lazily from application state by GetToken or GetTokenAsync and
        /// replaced through SetTokenAsync.
        /// </summary>
        private JsonWebToken _token;

        /// <summary>
        /// The getter loads the token first, so the flag reflects stored credentials even before
        /// any async call. The private setter raises PropertyChanged only on a real change.
        /// </summary>
        public bool LoginCredentialsValid
        {
            get
            {
                LoadToken();
                return loginCredentialsValid;
            }
            private set
            {
                if (loginCredentialsValid != value)
                {
                    loginCredentialsValid = value;
                    OnPropertyChanged("LoginCredentialsValid");
                }
            }
        }
        private bool loginCredentialsValid = false;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a bare OnPropertyChanged()
        /// inside a setter reports that property.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Async twin of GetToken. Once _token is set it is returned as is and storage is not read
        /// again. With no stored JSON an empty token is cached and credentials are marked invalid.
        /// Otherwise credentials count as valid exactly when the stored token has a non-empty
        /// refresh token.
        /// </summary>
        public async Task<JsonWebToken> GetTokenAsync()
        {
            if (_token == null)
            {
                var appModel = _applicationModelRetrieval?.GetApplicationState();
                if (appModel != null && !string.IsNullOrEmpty(appModel.JwtJson))
                {
                    _token = await JsonConvertEx.DeserializeObjectAsync<JsonWebToken>(appModel.JwtJson);
                    LoginCredentialsValid = !string.IsNullOrEmpty(_token.RefreshToken);
                }
                else
                {
                    _token = new JsonWebToken();
                    LoginCredentialsValid = false;
                }
            }

            return _token;
        }
        /// <summary>
        /// Synchronous version of GetTokenAsync with the same caching and validity rules.
        /// LoginCredentialsValid calls it through LoadToken, so property reads never await.
        /// </summary>
        public JsonWebToken GetToken()
        {
            if (_token == null)
            {
                var appModel = _applicationModelRetrieval?.GetApplicationState();
                if (appModel != null && !string.IsNullOrEmpty(appModel.JwtJson))
                {
                    _token = JsonConvert.DeserializeObject<JsonWebToken>(appModel.JwtJson);
                    LoginCredentialsValid = !string.IsNullOrEmpty(_token.RefreshToken);
                }
                else
                {
                    _token = new JsonWebToken();
                    LoginCredentialsValid = false;
                }
            }

            return _token;
        }
        /// <summary>
        /// Exists so callers can force the lazy load; it has no effect once _token is cached.
        /// </summary>
        public void LoadToken()
        {
            GetToken();
        }

        /// <summary>
        /// Updates the cache and the validity flag first, then persists the serialized token into
        /// application state. Without a state store the token lives only in memory until the
        /// process ends.
        /// </summary>
        private async Task SetTokenAsync(JsonWebToken jwt)
        {
            _token = jwt;
            LoginCredentialsValid = !string.IsNullOrEmpty(_token.RefreshToken);
            if (_applicationModelRetrieval != null)
            { 
                var appModel = _applicationModelRetrieval.GetApplicationState();
                appModel.JwtJson = await JsonConvertEx.SerializeObjectAsync(_token);
                _applicationModelRetrieval.SaveApplicationState(appModel);
            }
        }

        /// <summary>
        /// Unlike LogoutAsync, this also drops the user name and user id, leaving a fully empty
        /// token in storage.
        /// </summary>
        public async Task CompletelyRemoveTokenAsync()
        {
            _token = new JsonWebToken();
            LoginCredentialsValid = false;
            await SetTokenAsync(_token);
        }


        public async Task<string> GetUserNameAsync()
        {
            var token = await GetTokenAsync();
            return token.UserName;
        }
        public string GetUserName()
        {
            var token = GetToken();
            return token.UserName;
        }
        public string GetMiHubUserId()
        {
            var token = GetToken();
            return token.MiHubUserId;
        }

        /// <summary>
        /// Replaced by the detailed string built in SetUpClient. This default is only what a client
        /// would send if it were built before that.
        /// </summary>
        private string userAgent = "DataLink";

        /// <summary>
        /// The numeric values matter: GetFarmsAsync keeps farms whose role id is below GroupReport
        /// (3), so SuperUser, Admin and Editor farms are returned and GroupReport farms are not.
        /// </summary>
        public enum UserFarmRole
        {
            SuperUser=0,
            Admin = 1,
            Editor = 2,
            GroupReport =3
        }

        IApplicationModelRetrieval _applicationModelRetrieval;

        /// <summary>
        /// SetUpClient needs _applicationModelRetrieval for the stored proxy, so the fields must be
        /// assigned before it runs.
        /// </summary>
        public MiHubLivestockService(IApplicationModelRetrieval applicationModelRetrieval, IVersionCheck versionChecker)
        {
            _applicationModelRetrieval = applicationModelRetrieval;
            _versionChecker = versionChecker;
            SetUpClient(versionChecker);
        }

        /// <summary>
        /// Adds a caller-supplied handler for the background client. The client owns that handler
        /// (disposeHandler true), and UseBackgroundClient can only become true through this
        /// constructor.
        /// </summary>
        public MiHubLivestockService(IApplicationModelRetrieval applicationModelRetrieval, IVersionCheck versionChecker, HttpClientHandler backgroundClientHandler)
        {
            _applicationModelRetrieval = applicationModelRetrieval;
            _versionChecker = versionChecker;
            backgroundClient = new HttpClient(backgroundClientHandler, true);
            SetUpClient(versionChecker);
        }

        /// <summary>
        /// Static, so a proxy set through one instance affects every instance and the static
        /// BaseUrl.
        /// </summary>
        static bool _proxyEnabled = false;
        static string _currentProxyIpAddress = "";
        /// <summary>
        /// Builds or rebuilds client and quickClient for the given proxy address. A valid IPv4
        /// address routes both through a proxy on port 8888. Anything else clears the proxy and
        /// builds direct clients. When the address is unchanged and a client already exists, it
        /// returns early and keeps the current clients.
        /// </summary>
        public void SetupHttpClient(string newProxyIpAddress) {
            newProxyIpAddress = (newProxyIpAddress??"").Trim();
            if (!System.Net.IPAddress.TryParse(newProxyIpAddress, out System.Net.IPAddress ip) || !(newProxyIpAddress.Count(c => c == '.') == 3)) newProxyIpAddress = "";
            if (client != null && newProxyIpAddress == _currentProxyIpAddress) return;
            if (newProxyIpAddress != "") {
                // Resetting the flag here means a new proxy always starts on the main client until
                // UseBackgroundClient is set again. No PropertyChanged is raised for this reset.
                useBackgroundClient = false;
                _proxyEnabled = true;
                _currentProxyIpAddress = newProxyIpAddress;
                var proxy = new System.Net.WebProxy(newProxyIpAddress, 8888) { BypassProxyOnLocal = false };
                var handler = new HttpClientHandler { Proxy = proxy, UseProxy = true };
                client = new HttpClient(handler, true);
                quickClient = new HttpClient(handler, true);
            }
            else {
                _proxyEnabled = false;
                _currentProxyIpAddress = "";
                // On Android the direct clients share one handler with a custom certificate
                // callback. disposeHandler is false so that disposing either client leaves the
                // shared handler usable.
                if (DeviceInfo.Platform == DevicePlatform.Android) {
                    if (_clientHandler != null) {
                        // Unhooks the callback from the previous handler so the old handler no
                        // longer references this service.
                        _clientHandler.ServerCertificateCustomValidationCallback -= ServerCertificateValidationCallback;
                    }
                    _clientHandler = new HttpClientHandler();
                    _clientHandler.ServerCertificateCustomValidationCallback += ServerCertificateValidationCallback;
                    client = new HttpClient(_clientHandler, false);
                    quickClient = new HttpClient(_clientHandler, false);
                }
                else {
                    client = new HttpClient();
                    quickClient = new HttpClient();
                }
            }
            // Headers are added on each rebuild because every call creates new HttpClient
            // instances with empty default headers.
            client.DefaultRequestHeaders.Add("User-Agent", userAgent);
            // Only quickClient gets the 20-second limit; client keeps the HttpClient default.
            quickClient.Timeout = TimeSpan.FromSeconds(20);
            quickClient.DefaultRequestHeaders.Add("User-Agent", userAgent);
        }

        /// <summary>
        /// Captures device details once, builds the User-Agent, stores the serial number used later
        /// as the device id in logs and registration, and then creates the clients with any proxy
        /// saved in application state.
        /// </summary>
        void SetUpClient(IVersionCheck versionChecker)
        {
            string mobileDeviceModel = versionChecker.MobileDeviceModel;
            string mobileDeviceOSVersion = versionChecker.MobileDeviceOSVersion;
            string mobileDeviceSoftwareSerialNumber = versionChecker.MobileDeviceSoftwareSerialNumber;
            string mobileDevicePlatform = versionChecker.MobileDevicePlatform;
            _mobileDeviceSoftwareSerialNumber = mobileDeviceSoftwareSerialNumber;
            // The build part is the full version with brackets and the short version removed:
            // short "1.2" and full "1.2 (345)" give "345". Because Replace(".", "_") binds to the
            // second interpolated string only, dots are replaced just in the " BuildVersion …)"
            // segment, while the first segment keeps values such as "1.2" and "10.0" as they are.
            this.userAgent = $"DataLink/{versionChecker.DataLinkXamarinSoftwareShortVersion} ({mobileDevicePlatform}; {mobileDeviceOSVersion}; Device {mobileDeviceModel};" + $" BuildVersion {versionChecker.DataLinkXamarinSoftwareVersion.Replace("(","").Replace(")","").Replace(versionChecker.DataLinkXamarinSoftwareShortVersion, "").Trim()})".Replace(".","_");
            // Reads the proxy saved in application state, so a proxy chosen in an earlier run
            // applies from startup.
            SetupHttpClient(_applicationModelRetrieval?.GetApplicationState().Proxy);
        }

        /// <summary>
        /// Certificate hook for the Android handler. A certificate with no policy errors is
        /// accepted, and any other result is decided by IsLetsEncryptExpiredCertificateIssue.
        /// </summary>
        bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) {
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None) {
                return true;
            }
            return IsLetsEncryptExpiredCertificateIssue(chain, sslPolicyErrors);
        }

        /// <summary>
        /// Accepts two narrow chain failures and rejects everything else. The first is a chain
        /// whose only status is NotTimeValid, where the leaf is currently in date and every other
        /// out-of-date element has the first listed thumbprint. The second is a chain whose only
        /// status is PartialChain and which contains the second listed thumbprint. Name-mismatch or
        /// missing-certificate errors never reach either branch, because both require exactly
        /// RemoteCertificateChainErrors.
        /// </summary>
        private static bool IsLetsEncryptExpiredCertificateIssue(X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) {
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors && chain.ChainStatus.Length == 1 && chain.ChainStatus[0].Status == X509ChainStatusFlags.NotTimeValid) {
                var serverCert = chain.ChainElements[0].Certificate;
                // ChainElements[0] is the server's own certificate. If it is outside its validity
                // window, the first case is rejected outright.
                var isValid = serverCert.NotBefore < DateTime.Now && DateTime.Now < serverCert.NotAfter;

                if (isValid) {
                    // Copied into a list so the elements can be iterated as typed X509ChainElement
                    // values.
                    var chainElements = GetChainElements(chain.ChainElements);
                    foreach (var cert in chainElements) {
                        // Any element outside its validity window rejects the chain unless its
                        // thumbprint equals the listed one. The leaf passes here because it was
                        // checked just above.
                        if ((DateTime.Now < cert.Certificate.NotBefore || cert.Certificate.NotAfter < DateTime.Now) && cert.Certificate.Thumbprint != "DAC9024F54D8F6DF94935FB1732638CA6AD77C13")
                            return false;
                    }
                    return true;
                }
            }
            // Second accepted case: the chain could not be completed. It passes only if one of the
            // elements that were found has the listed thumbprint.
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors && chain.ChainStatus.Length == 1 && chain.ChainStatus[0].Status == X509ChainStatusFlags.PartialChain) {
                var chainElements = GetChainElements(chain.ChainElements);
                foreach (var cert in chainElements) {
                    if (cert.Certificate.Thumbprint == "A053375BFE84E8B748782C7CEE15827A6AF5A405")
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the collection into a List with an explicit enumerator, which gives a strongly
        /// typed sequence for the foreach loops above.
        /// </summary>
        private static IEnumerable<X509ChainElement> GetChainElements(X509ChainElementCollection chainElements) {
            var list = new List<X509ChainElement>();
            var enumerator = chainElements.GetEnumerator();
            while (enumerator.MoveNext()) {
                list.Add(enumerator.Current);
            }
            return list;
        }

        /// <summary>
        /// Password-grant login. On success it stores a new token and returns the user id read from
        /// the access token's payload. A 4xx reply clears the tokens and throws
        /// UnauthorizedAccessException with the translated login error. A 5xx reply throws
        /// HttpRequestException from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<string> LoginAsync(string username, string password)
        {
            string url = $"{BaseUrl}/jwt/login";
            //create list of parameters with values
            var formParams = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password),
                new KeyValuePair<string, string>("grant_type", "password")
            };
            var request = new HttpRequestMessage(HttpMethod.Post, url) {
                Content = new FormUrlEncodedContent(formParams),
            };

            // Goes through ClientSendAsync, so login honours the background client and proxy
            // settings like other unsigned calls.
            var response = await ClientSendAsync(request);
            if(response == null)
            {
                throw new HttpRequestException(Translations.LivstockConnectionNoInternetMessage);
            }
            // Every status from 400 to 499 is treated as bad credentials. The tokens are dropped
            // first so stale refresh tokens are not reused, while the user name stays for the
            // login screen.
            if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest && response.StatusCode < System.Net.HttpStatusCode.InternalServerError)
            {
                await LogoutAsync();
                throw new UnauthorizedAccessException(Translations.LoginError);
            }
            response.EnsureSuccessStatusCode();

            var responseBody = await response.Content.ReadAsStringAsync();
            JObject jo = JObject.Parse(responseBody);
            int expirySeconds = (int)jo["expires_in"];

            var token = (string)jo["access_token"];
            // A JWT is three dot-separated base64url parts, and index 1 is the payload JSON.
            // Decoding needs the padding repair done by JwtBase64UrlDecode.
            var payloadBytes = JwtBase64UrlDecode(token.Split('.')[1]);
            var json = Encoding.UTF8.GetString(payloadBytes, 0, payloadBytes.Count());

            // The "nameid" claim becomes the MiHub user id used in URLs such as UpdateUser.
            var miHubUserId = (string)JObject.Parse(json)["nameid"];

            // Both times are computed from the local UTC clock at receipt. With expires_in 3600
            // the token expires an hour from now and is marked for refresh after 1800 seconds,
            // halfway through its life.
            var jwt = new JsonWebToken
            {
                UserName = username,
                MiHubUserId = miHubUserId,
                AccessToken = (string)jo["access_token"],
                TokenType = (string)jo["token_type"],
                UtcExpiryTime = DateTime.UtcNow.AddSeconds(expirySeconds),
                UtcRefreshTime = DateTime.UtcNow.AddSeconds(expirySeconds / 2),
                RefreshToken = (string)jo["refresh_token"]
            };
            await SetTokenAsync(jwt);
            return miHubUserId;
        }

        /// <summary>
        /// Turns a base64url segment back into bytes. Each base64 group is 4 characters, so the
        /// remainder of the length shows how much padding was removed: a 22-character segment has
        /// remainder 2 and gets "==". A remainder of 1 cannot come from valid input and throws.
        /// </summary>
        public static byte[] JwtBase64UrlDecode(string input)
        {
            var output = input;

            // Map base64url character set back to regular base64 character set
            output = output.Replace('-', '+');
            output = output.Replace('_', '/');

            // Note: JWTs may have "pad" characters removed, and will need these 
            // adding back on string decode if necessary.
            switch (output.Length % 4)
            {
                case 0:
                    // No pad chars in this case
                    break;

                case 2:
                    // Two pad chars
                    output += "==";
                    break;

                case 3:
                    // One pad char
                    output += "=";
                    break;

                default:
                    throw new Exception("Illegal base64url string!");
            }

            // FromBase64String throws FormatException on characters outside the base64 alphabet
            // even after padding is fixed.
            return Convert.FromBase64String(output);
        }


        /// <summary>
        /// Does NOT sign out with the provider. Just cleans up.
        /// </summary>
        /// <returns></returns>
        public async Task LogoutAsync()
        {
            // Keeps the user name and id but drops access and refresh tokens. The empty refresh
            // token makes LoginCredentialsValid false once SetTokenAsync runs.
            var jwt = new JsonWebToken {
                UserName = (await GetTokenAsync()).UserName,
                MiHubUserId = (await GetTokenAsync()).MiHubUserId
            };

            await SetTokenAsync(jwt);
        }

        /// <summary>
        /// Unsigned request, since the user cannot log in. Any non-success status surfaces as
        /// HttpRequestException.
        /// </summary>
        public async Task ResetPasswordAsync(string email) {
            string url = $"{MiHubLivestockService.BaseUrl}/ForgotPassword/SendLinkToResetPassword";
            var request = new HttpRequestMessage(HttpMethod.Post, url);

            // The anonymous object serializes as {"email": "..."} because the property name comes
            // from the variable name.
            var json = await JsonConvertEx.SerializeObjectAsync(new { email });
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = await ClientSendAsync (request);

            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Writes the exception into the local audit store as a weight-type communication entry
        /// with farm details. Any failure while saving is swallowed so error logging never raises a
        /// second error.
        /// </summary>
        public async Task LogExceptionToAuditStorageAsync(Exception exception, int? farmId = null, string farmName = null) {
            try {
                var auditStorage = GenericStorage<string, DeviceCommunicationAudit>.SharedInstance;
                var audit = new DeviceCommunicationAudit(DeviceCommunicationType.Weight, null, new ExceptionWrapper(exception), null,
                    null, null);
                audit.FarmId = farmId;
                audit.FarmName = farmName;
                await auditStorage.SaveObjectAsync(audit, false);
            } catch (Exception ex) {
                // carry on, not supposed to be here.
            }
        }

        /// <summary>
        /// Posts an exception report to the error-log endpoint. Several log fields carry other
        /// data: Col holds the stack trace, Line the full serialized wrapper, WindowUrl the
        /// communication type and JsErrorUrl the timestamp. Every failure, including the send, is
        /// swallowed and the method just returns.
        /// </summary>
        public async Task LogKibanaExceptionAsync(ExceptionWrapper exception, DateTime timestamp, string farmId = null, string farmName = null)
        {
            //send exception to kibana
            try
            {
                var exceptionJson = await JsonConvertEx.SerializeObjectAsync(exception);
                var jwt = await GetTokenAsync();
                // The timestamp uses the "o" round-trip format, which keeps the offset and
                // fractional seconds. The token and device id fall back to empty strings so the
                // payload never carries nulls for them.
                var log = new KibanaLog
                {
                    Msg = exception.Message,
                    Error = exception.ExceptionClass,
                    Col  = exception.StackTrace,
                    Line = exceptionJson,
                    FarmId  = farmId,
                    FarmName  = farmName,
                    WindowUrl = $"Communication type: {DeviceCommunicationAudit.DeviceCommunicationTypeToString(exception.CommunicationType)}",
                    JsErrorUrl = timestamp.ToString("o"),
                    Environment = "DataLink-Xamarin " + DataLink.Constants.Environment?.LivestockEnvironment,
                    JwtPayload = jwt?.AccessToken ?? "",
                    Username = jwt?.UserName ?? "",
                    UserId = jwt?.MiHubUserId ?? "",
                    UniqueDataLinkDeviceId = _mobileDeviceSoftwareSerialNumber ?? ""
                };
                var payload = await JsonConvertEx.SerializeObjectAsync(log);

                string url = $"{BaseUrl}/Api/Error/Log/";
                var request = new HttpRequestMessage(HttpMethod.Post, url)
                {
                    Content = new StringContent(payload, Encoding.UTF8, "application/json")
                };

                HttpResponseMessage response;
                // Tries a signed send first; any exception from refreshing or signing, such as
                // having no refresh token, falls back to an unsigned send of the same request.
                try { response = await SignAndSendRequestAsync(request); } catch { response = await ClientSendAsync(request); }
                response.EnsureSuccessStatusCode();
            }
            catch (Exception ex) { return;  }
        }


        /// <summary>
        /// Same delivery path as LogKibanaExceptionAsync, but with a plain message and fixed
        /// markers in WindowUrl and JsErrorUrl in place of exception details.
        /// </summary>
        public async Task LogKibanaInfoMessage(string message, string farmId = null, string farmName = null)
        {
            try
            {
                var jwt = await GetTokenAsync();
                var log = new KibanaLog
                {
                    Msg = message,
                    Error = "",
                    Col = "",
                    Line = "",
                    FarmId = farmId,
                    FarmName = farmName,
                    WindowUrl = $"LogKibanaInfoMessage",
                    JsErrorUrl = "DataLink-Xamarin",
                    Environment = DataLink.Constants.Environment?.LivestockEnvironment ?? "",
                    JwtPayload = jwt?.AccessToken ?? "",
                    Username = jwt?.UserName ?? "",
                    UserId = jwt?.MiHubUserId ?? "",
                    UniqueDataLinkDeviceId = _mobileDeviceSoftwareSerialNumber ?? ""
                };
                var payload = await JsonConvertEx.SerializeObjectAsync(log);

                string url = $"{BaseUrl}/Api/Error/Log/";
                var request = new HttpRequestMessage(HttpMethod.Post, url)
                {
                    Content = new StringContent(payload, Encoding.UTF8, "application/json")
                };

                HttpResponseMessage response;
                try { response = await SignAndSendRequestAsync(request); } catch { response = await ClientSendAsync(request); }
                response.EnsureSuccessStatusCode();
            }
            catch (Exception ex) { return; }
        }


        /// <summary>
        /// Returns true only when the manifest is fetched with status 200 and its body contains the
        /// expected icon file name. Any exception, timeout or other body gives false, so callers
        /// can treat false as "server unreachable".
        /// </summary>
        public async Task<bool> PingMiHubLivestockAsync()
        {
            string json = null;
            try
            {
                // Seconds since the Unix epoch are added as a query value so each ping has a new
                // URL and is not answered from a cache.
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var timestamp = (DateTime.UtcNow - epoch).TotalSeconds;

                string url = BaseUrl + $"/manifest.json?v={timestamp}";

                // Uses quickClient directly, so the ping keeps the 20-second limit and does not go
                // through the background client.
                var response = await quickClient.GetAsync(url);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    json = await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception ex)
            {
            }
            int len = json?.Length??-1;
            // len is -1 when no body was read, so the Contains check runs only on a non-empty
            // body.
            bool ok = len > 0 && json.Contains("android-chrome-256x256.png");
            return ok;
        }

        /// <summary>
        /// Exchanges the stored refresh token for a new access token and keeps user name, user id
        /// and the same refresh token. It throws UnauthorizedAccessException when there is no
        /// refresh token or the server answers 4xx, which also logs out. A timeout is turned into
        /// TimeoutException.
        /// </summary>
        public async Task RefreshAndCheckTokenAsync()
        {
            // Checked before any network call, so a logged-out user fails fast with no request
            // sent.
            if (string.IsNullOrEmpty((await GetTokenAsync()).RefreshToken))
                throw new UnauthorizedAccessException("No refresh token");

            string url = $"{BaseUrl}/jwt/login";
            //create list of parameters with values
            var formParams = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("refresh_token", (await GetTokenAsync()).RefreshToken),
                new KeyValuePair<string, string>("grant_type", "refresh_token")
            };

            string responseBody = "";

            try
            {

                var request = new HttpRequestMessage(HttpMethod.Post, url)
                {
                    Content = new FormUrlEncodedContent(formParams),
                };

                // quickClient is used so a stalled refresh gives up after 20 seconds and does not
                // hold up the signed request waiting on it.
                var response = await quickClient.SendAsync(request);
                // Only TaskCanceledException is caught below, so the UnauthorizedAccessException
                // thrown here and any HttpRequestException from EnsureSuccessStatusCode reach the
                // caller unchanged.
                if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest && response.StatusCode < System.Net.HttpStatusCode.InternalServerError)
                {
                    await LogoutAsync();
                    throw new UnauthorizedAccessException(Translations.LoginError);
                }
                response.EnsureSuccessStatusCode();

                responseBody = await response.Content.ReadAsStringAsync();
            }
            catch (TaskCanceledException tce)
            {
                // Xamarin returns TaskCanceledException instead of WebException with time outs
                throw new TimeoutException(Translations.ServerTimeoutError, tce);
            }


            // Runs outside the try, so malformed JSON or a missing "expires_in" throws to the
            // caller, not as a timeout.
            JObject jo = JObject.Parse(responseBody);
            int expirySeconds = (int)jo["expires_in"];

            var accessToken = (string)jo["access_token"];

            // Any refresh token in the response is not read. The stored refresh token is carried
            // over, and the refresh time is again half the new lifetime.
            var jwt = new JsonWebToken
            {
                UserName = (await GetTokenAsync()).UserName,
                MiHubUserId = (await GetTokenAsync()).MiHubUserId,
                AccessToken = accessToken,
                TokenType = (string)jo["token_type"],
                UtcExpiryTime = DateTime.UtcNow.AddSeconds(expirySeconds),
                UtcRefreshTime = DateTime.UtcNow.AddSeconds(expirySeconds / 2),
                RefreshToken = (await GetTokenAsync()).RefreshToken
            };

            await SetTokenAsync(jwt);

        }

        /// <summary>
        /// GET overload that takes a path relative to BaseUrl. It refreshes first when the token
        /// says so and then sends with a bearer header.
        /// </summary>
        public async Task<HttpResponseMessage> SignAndSendRequestAsync(string endpoint)
        {
            // NeedsRefresh is decided by the token type. When true, a failed refresh throws here
            // and the request is never sent.
            if ((await GetTokenAsync()).NeedsRefresh)
            {
                await RefreshAndCheckTokenAsync();
            }

            var request = new HttpRequestMessage(HttpMethod.Get, BaseUrl + "/" + endpoint);
            request.Headers.Add("Authorization", "Bearer " + (await GetTokenAsync()).AccessToken);
            return await ClientSendAsync(request);
        }

        /// <summary>
        /// Adds the Authorization header to the caller's request, so the same HttpRequestMessage
        /// cannot go through this method twice without a duplicate header.
        /// </summary>
        public async Task<HttpResponseMessage> SignAndSendRequestAsync(HttpRequestMessage request)
        {
            if ((await GetTokenAsync()).NeedsRefresh)
            {
                await RefreshAndCheckTokenAsync();
            }
            
            request.Headers.Add("Authorization", "Bearer " + (await GetTokenAsync()).AccessToken);
            return await ClientSendAsync(request);
        }

        /// <summary>
        /// Signs only when credentials look valid. If signing fails with
        /// UnauthorizedAccessException (no refresh token, or a 4xx refresh that logged out), the
        /// request is sent unsigned. Other exceptions propagate.
        /// </summary>
        public async Task<HttpResponseMessage> SignIfLoggedInAndSendRequestAsync(HttpRequestMessage request)
        {
            if (LoginCredentialsValid)
            {
                try {
                    return await SignAndSendRequestAsync(request);
                }
                catch(UnauthorizedAccessException) {
                    // The refresh throws before the header is added, so the request reaches
                    // ClientSendAsync unsigned.
                    return await ClientSendAsync(request);
                }
            }
            else
            {
                return await ClientSendAsync(request);
            }
        }

        /// <summary>
        /// Unsigned registration. A 400 reply carrying error.message becomes an ArgumentException
        /// with the server's text. Any other failure, including a 400 without a message, goes to
        /// EnsureSuccessStatusCode.
        /// </summary>
        public async Task RegisterUserAsync(RegisterUserModel registration)
        {
            string url = $"{BaseUrl}/jwt/register";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            string json = await JsonConvertEx.SerializeObjectAsync(registration);
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = await ClientSendAsync(request);

            // content must be JSON here; a non-JSON 400 body makes JObject.Parse throw.
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                string content = await response.Content.ReadAsStringAsync();
                var resBody = JObject.Parse(content);

                if (!string.IsNullOrWhiteSpace(resBody["error"]?["message"]?.ToString()))
                {
                    throw new ArgumentException(resBody["error"]["message"].ToString());
                }
            }

            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Calls the server's DeleteAll action on Farms as the signed-in user. Which farms it
        /// removes is decided on the server.
        /// </summary>
        public async Task CleanDefaultFarm()
        {
            string url = string.Format($"{BaseUrl}/odata/Farms/Services.DeleteAll");
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();
        }
        /// <summary>
        /// Returns the farms the user may edit and the user's current farm id, with the id set to
        /// null when it is not among those farms. For example, current farm 7 with farms 3 and 5
        /// returns null and both farms.
        /// </summary>
        public async Task<(int? defaultFarmId,List<(string farm, int id, string country)> Farms)> GetFarmsAsync()
        {
            // The OData query expands the user's farm links, keeps roles below GroupReport and
            // farms that are not deleted, and selects only the links and the current farm id.
            // string.Format on an already interpolated string leaves it unchanged since it has no
            // format items.
            string url = string.Format($"{BaseUrl}/odata/Users?$expand=userFarms($filter=farmRoleId lt {(int)UserFarmRole.GroupReport} and farm/deleted eq false;$expand=farm;$select=farm)&$select=userFarms,currentFarm_FarmId");
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();

            var responseBody = await response.Content.ReadAsStringAsync();
            JObject jo = JObject.Parse(responseBody);

            // Reads from the first user in "value"; an empty array makes First null and the
            // indexer throws.
            int? defaultFarmId = (int?)jo["value"].First["currentFarm_FarmId"];

            var farms = jo["value"].First["userFarms"].Select(r => r["farm"])
                .Select(farm => ((string)farm["farmName"], (int)farm["farmId"], (string)farm["country"])).ToList();

            // Clearing an id that is not in the filtered list keeps callers from selecting a farm
            // the user cannot see or edit.
            if (defaultFarmId.HasValue)
            {
                if (!farms.Select(f => f.Item2).Contains(defaultFarmId.Value))
                {
                    defaultFarmId = null;
                }
            }

            return (defaultFarmId, farms);
        }

        /// <summary>
        /// Partial update of a farm. It sends POST with X-HTTP-Method-Override: PATCH, so only
        /// farmName, country and region change.
        /// </summary>
        public async T UpdateFarm(int farmId, string farmName, string country, string region) {
            string url = string.Format($"{BaseUrl}/odata/Farms({farmId})");
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            // The override header lets the request travel as POST while the server applies it as
            // PATCH.
            request.Headers.Add("X-HTTP-Method-Override", "PATCH");
            string json = await JsonConvertEx.SerializeObjectAsync(new { farmName, country, region });
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Same override pattern for the signed-in user, with the user id taken from the token and
        /// put in the OData key.
        /// </summary>
        public async T UpdateUser(string country, string region) {
            string userId = (await GetTokenAsync()).MiHubUserId;
            string url = $"{BaseUrl}/odata/Users('" + userId + "')";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Headers.Add("X-HTTP-Method-Override", "PATCH");
            string json = await JsonConvertEx.SerializeObjectAsync(new { country, region });
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();
        }

        #region LivestockCloudUpload
        /// <summary>
        /// Posts a session with its data and reads the body as an upload error through the custom
        /// converter. If any error is EntityAlreadyUploaded, the previous upload's stored error, or
        /// null, is returned instead. A success status returns the error, possibly null. Any other
        /// status throws it.
        /// </summary>
        public async Task<UploadErrorException> UploadSessionToCloudAsync(SessionUpload upload)
        {
            string url = $"{BaseUrl}/json/session";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            // Sends the two-letter UI language, for example "en", so server error messages can be
            // localized.
            request.Headers.Add("Accept-Language", System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);

            // The session body is loaded asynchronously from the upload before serializing, so
            // large data is read only at send time.
            var uploadWithSession = new SessionUploadWithSession(upload);
            uploadWithSession.Session = await upload.GetSession();
            string json = await uploadWithSession.GetJsonForUploadAsync();

            string endTime = upload.SessionMeta.EndTimestamp.HasValue ?
                upload.SessionMeta.EndTimestamp.Value.ToString("yyyy-MM-dd HH:mm:ss}") : "null";

            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = await SignAndSendRequestAsync(request);
            
            var responseJson = await response.Content.ReadAsStringAsync();

            // The converter decides whether the body becomes an error object; a body without
            // errors is expected to give null.
            var error = await JsonConvertEx.DeserializeObjectAsync<UploadErrorException>(responseJson, new UploadErrorExceptionConverter());
            // A duplicate upload is not treated as a new failure. The caller gets back what the
            // last attempt recorded, so its earlier result stands.
            if (error != null && error.Errors.Any(e=>e.ErrorType == UploadErrorType.EntityAlreadyUploaded))
            {
                return upload.LastLivestockUploadException == null ? null : new UploadErrorException(upload.LastLivestockUploadException.Message)
                {
                    Errors = upload.LastLivestockUploadException.UploadErrors,
                    ErrorCode = upload.LastLivestockUploadException.Code
                };
            }
            // Covers non-200 replies with no parseable errors. A failed status therefore always
            // ends with a non-null exception to throw.
            if(error == null && response.StatusCode != System.Net.HttpStatusCode.OK) {
                error = new UploadErrorException(Translations.SessionUploadGenericError);
                error.ErrorCode = response.StatusCode;
            }

            // The HTTP status is stored on every error so callers can tell server rejections from
            // other faults.
            if (error != null) {
                error.ErrorCode = response.StatusCode;
            }

            // Non-2xx statuses throw. A 2xx reply other than 200 with no parsed errors returns the
            // generic error, not null.
            if (response.IsSuccessStatusCode)
                return error;
            throw error;
        }

        /// <summary>
        /// Asks the server which of these sessions already exist for the device serial and farm,
        /// and pairs each reply with its meta by FileIndex. Within one call every meta must have a
        /// distinct FileIndex, and every reply id must match one of them, or the dictionary build
        /// or lookup throws.
        /// </summary>
        private async Task<IEnumerable<(SessionMeta, SessionExistsResponse)>> CheckUniquenessWithLivestock(string serial,
            int farmId, List<SessionMeta> metas) {
            string url = $"{BaseUrl}/Csv/SessionsExist?deviceSerial={Uri.EscapeDataString(serial)}&" +
                         $"farmId={farmId}&";

            var request = new HttpRequestMessage(HttpMethod.Post, url);
            string json = await JsonConvertEx.SerializeObjectAsync(metas, Newtonsoft.Json.Formatting.Indented,
                    new List<JsonConverter>() {
                        new MetaSessionExistsConverter()
                    }.ToArray());

            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStringAsync();

            // ToDictionary throws on duplicate keys, which is why the caller splits metas so each
            // batch has unique file indexes.
            var sessionsBySessionId = metas.ToDictionary(meta => meta.FileIndex, meta => meta);
                 
            var responses =
                JsonConvert.DeserializeObject<List<SessionExistsResponse>>(
                    content);
            // The pairs come in the server's reply order, not the order of metas.
            return responses.Select(r => (sessionsBySessionId[r.DeviceSessionId], r));
        }

        /// <summary>
        /// Checks every meta against the server, one device group at a time, and maps each reply to
        /// a SessionUniqueness. It throws if the replies do not cover exactly as many metas as were
        /// passed.
        /// </summary>
        public async Task<IEnumerable<SessionMetaUniqueness>> CheckIfSessionsWereAlreadyUploaded(int farmId,
            IEnumerable<SessionMeta> sessionMetas)
        {

            // Groups by MAC, serial and model, with fixed placeholders for nulls. Only the serial
            // is sent, so two devices that differ only in MAC or model still make separate calls.
            // The groups run concurrently through Task.WhenAll.
            var result = (await Task.WhenAll(sessionMetas.GroupBy(m => new
                {
                    Address = m.DeviceMacAddress ?? "00:00:00:00",
                    Serial = m.DeviceSerialNumber ?? "00000",
                    Model = m.DeviceModel ?? "NA"
                })
                .Select(async grouping => {
                    // Splits each group into batches with unique file indexes, taking the n-th
                    // meta of each index into batch n. For example, with index 1 twice and index 2
                    // once, batch 0 holds the first 1 and the 2, and batch 1 holds the second 1.
                    var groupedByFileIndex = grouping.GroupBy(d => d.FileIndex);
                    var toSend = new List<List<SessionMeta>>();
                    foreach (var g in groupedByFileIndex) {
                        var count = 0;
                        foreach (var meta in g) {
                            // A new batch is opened only when an index occurs more often than any
                            // earlier one, so the number of batches equals the largest repeat
                            // count.
                            if (count >= toSend.Count) {
                                toSend.Add(new List<SessionMeta>());
                            }
                            toSend[count].Add(meta);
                            count++;
                        }
                    }

                    var responses = new List<(SessionMeta, SessionExistsResponse)>();
                    // Batches in a group are sent one after another, each with its own request.
                    foreach (var list in toSend) {
                        responses.AddRange(await CheckUniquenessWithLivestock(grouping.Key.Serial, farmId, list));
                    }

                    return responses;
                }))).SelectMany(list => list).Select(pair =>
                new SessionMetaUniqueness
                {
                    Meta = pair.Item1,
                    Uniqueness = pair.Item2.Exists
                        ? (pair.Item2.Outdated ? SessionUniqueness.Outdated : SessionUniqueness.Exists)
                        : SessionUniqueness.Unknown
                });
            // Count() enumerates the deferred Select, and the returned sequence creates new
            // SessionMetaUniqueness objects each time it is enumerated again. Exists with Outdated
            // maps to Outdated, Exists alone to Exists, and not existing to Unknown.
            if (result.Count() != sessionMetas.Count()) {
                throw new Exception("Livestock service sessions exists result count mismatched passed metas count");
            }

            return result;
        }

        /// <summary>
        /// Sends an animal movement or integration request and returns the server's parsed
        /// response. A failed ping gives a ConnectionIssue result without sending. A non-success
        /// status throws HttpRequestException.
        /// </summary>
        public async Task<AnimalTransferResponse> SendIntegrationRequestAsync(AnimalTransferModel transfer)
        {
            // Checking first lets offline use give a typed result in place of a long network
            // error.
            bool pingResponse = await PingMiHubLivestockAsync();
            if (!pingResponse) return new AnimalTransferResponse() { AnimalTransferResult = AnimalTransferResult.ConnectionIssue };

            //POST on MiHubLivestock/api/AnimalMovement
            string url = $"{BaseUrl}/api/AnimalMovement";
            var request = new HttpRequestMessage(HttpMethod.Post, url);

            var json = await transfer.SerialiseAsync();

            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            // Signed when credentials are valid, and unsigned otherwise, so integrations can run
            // without a MiHub login.
            var response = await SignIfLoggedInAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();

            var responseJson = await response.Content.ReadAsStringAsync();
            return await JsonConvertEx.DeserializeObjectAsync<AnimalTransferResponse>(responseJson);
        }
        #endregion

        #region DeviceRegistration

        /// <summary>
        /// Registers a scale with the server against this phone's serial number and no farm (farmId
        /// null). It is signed only when credentials are valid, and a non-success status throws
        /// after the body is read.
        /// </summary>
        public async Task RegisterDeviceAsync(string model, string serialNumber, string firmwareVersion) {
            string url = string.Format($"{BaseUrl}/odata/Devices/Services.AddDeviceFromMobile");
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            // The phone's serial number captured in SetUpClient is sent as deviceId, or an empty
            // string if none was read.
            var opts = new Dictionary<string, object>() {
                { "deviceId", _mobileDeviceSoftwareSerialNumber??"" },
                { "deviceModel", model },
                { "deviceSerialNumber", serialNumber },
                { "deviceFirmwareVersion", firmwareVersion },
                { "farmId", null }
            };
            var json = await JsonConvertEx.SerializeObjectAsync(opts);
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = await SignIfLoggedInAndSendRequestAsync(request);
            var responseText = await response.Content.ReadAsStringAsync();
            response.EnsureSuccessStatusCode();
        }
        #endregion

        /// <summary>
        /// Fetches one farm by key and returns its farmName field, or null if the field is missing.
        /// </summary>
        public async Task<string> GetFarmName(int farmId) {
            string url = string.Format($"{BaseUrl}/odata/Farms({farmId})");
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();

            var responseBody = await response.Content.ReadAsStringAsync();
            JObject jo = JObject.Parse(responseBody);

            string farmName = (string)jo["farmName"];
            return farmName;
        }

        /// <summary>
        /// Returns the weights of the first session with this exact name, grouped by animal id. For
        /// records (5, 300), (5, 310) and (8, 250) it gives {5: [300, 310], 8: [250]}. It returns
        /// an empty dictionary when no session matches.
        /// </summary>
        public async Task<Dictionary<int, List<float>>> GetWeightRecordsForSessionAsync(string sessionName) {
            // Single quotes are doubled for the OData string literal before URL escaping, so
            // "O'Neil" is sent as 'O''Neil'. A null name becomes empty.
            string url = BaseUrl +
                         $"/odata/Sessions?$filter=sessionName eq '{Uri.EscapeDataString((sessionName ?? "").Replace("'", "''"))}'&$expand=weightRecords($select=weight,animal_AnimalId)";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();

            var responseBody = await response.Content.ReadAsStringAsync();
            JObject jo = JObject.Parse(responseBody);

            // Only the first session is read even if several share the name.
            JArray ja = JArray.Parse(jo["value"].ToString());
            if (!ja.HasValues) {
                return new Dictionary<int, List<float>>();
            }
            Dictionary<int, List<float>> res = new Dictionary<int, List<float>>();

            // A missing animal id or weight makes ToObject throw, so every record must carry both.
            foreach (var wr in ja.First["weightRecords"]) {
                if (res.ContainsKey(wr["animal_AnimalId"].ToObject<int>()))
                {
                    res[wr["animal_AnimalId"].ToObject<int>()].Add(wr["weight"].ToObject<float>());
                } else
                {
                    res.Add(wr["animal_AnimalId"].ToObject<int>(), new List<float> { wr["weight"].ToObject<float>()});
                }
            }

            return res;
        }

        /// <summary>
        /// Returns every EID identifier the server gives for the current user's scope, keyed by
        /// animal id, or an empty dictionary when there are none.
        /// </summary>
        public async Task<Dictionary<int, string>> GetEidsForFarm() {

            string url = BaseUrl +
                         "/odata/CustomAnimalIdentifiers?$filter=internalName eq 'EID'&$select=value,animal_AnimalId";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await SignAndSendRequestAsync(request);
            response.EnsureSuccessStatusCode();

            var responseBody = await response.Content.ReadAsStringAsync();
            JObject jo = JObject.Parse(responseBody);

            JArray ja = JArray.Parse(jo["value"].ToString());
            if (!ja.HasValues) {
                return new Dictionary<int, string>();
            }
            Dictionary<int, string> res = new Dictionary<int, string>();

            foreach (var cid in ja) {
                // Add throws if the server returns two EIDs for the same animal.
                res.Add(cid["animal_AnimalId"].ToObject<int>(), cid["value"].ToObject<string>());
            }

            return res;
        }

        /// <summary>
        /// Checks Nait credentials by sending a registration-type integration request with fixed
        /// animal and production types and no animals. It maps the result through
        /// DetermineResponseCode. Any exception while sending becomes Unknown.
        /// </summary>
        public async Task<NaitLoginResponse> CheckNaitUsernameAndPasswordAsync(string username, string password, string naitNumber, bool isStaging) {

            NaitRequest request = new NaitRequest() { AnimalType = "C", ProductionType = "D"};
            string deviceId = "dasd";
            try {
                deviceId = _versionChecker.MobileDeviceSoftwareSerialNumber;
            } catch (NotImplementedException){}
            // The credentials and the Nait number as ClientKey travel in the payload. IsStaging
            // picks the target environment on the server.
            var model = new AnimalTransferModel()
            {
                JsonPayload = request,
                IntegrationType = IntegrationTypes.NAIT,
                AnimalMovementType = AnimalMovementTypes.NaitRegistration,
                ClientKey = naitNumber,
                DataLinkDeviceId = _versionChecker.MobileDeviceSoftwareSerialNumber,
                MovementDate = DateTime.UtcNow,
                OtherClientKey = "",
                ExternalAnimalIds = new List<string>(),
                Username = username,
                Password = password,
                IsStaging = isStaging
            };
            // Exceptions while building the model above are outside this try and reach the caller.
            try {
                var response = await SendIntegrationRequestAsync(model);

                return new NaitLoginResponse() { ResponseCode = DetermineResponseCode(response)};
            }
            catch(Exception) {
                return new NaitLoginResponse() { ResponseCode = NaitLoginResponseCode.Unknown };
            }
        }

        /// <summary>
        /// Maps integration results to login codes: UnAuthorised is split by the lock-out message,
        /// Failure by whether a message exists, PartialSuccess and TimeOut become Failure, and
        /// unlisted results become Unknown.
        /// </summary>
        private NaitLoginResponseCode DetermineResponseCode(AnimalTransferResponse response) {
            switch (response.AnimalTransferResult) {
                case AnimalTransferResult.UnAuthorised:
                    // A substring match, so any server message containing the lock-out phrase
                    // counts as locked.
                    return response.Message.Contains(TooManyTriesPartialServerMessage) ?
                        NaitLoginResponseCode.ApplicationLockedDueToTooManyIncorrectLogins :
                        NaitLoginResponseCode.FailureBadCredentials;
                case AnimalTransferResult.Success:
                    return NaitLoginResponseCode.Success;
                case AnimalTransferResult.ConnectionIssue:
                    return NaitLoginResponseCode.ConnectionIssue;
                case AnimalTransferResult.Failure:
                    return (string.IsNullOrEmpty(response.Message)?
                        NaitLoginResponseCode.FailureButNoMessageProvided:
                        NaitLoginResponseCode.FailureButMessageProvided);
                case AnimalTransferResult.PartialSuccess:
                case AnimalTransferResult.TimeOut:
                    return NaitLoginResponseCode.Failure;
                default:
                    return NaitLoginResponseCode.Unknown;
            }
        }

        /// <summary>
        /// Calls the server's test-user delete action. A 4xx reply logs out and throws; other
        /// statuses are not checked.
        /// </summary>
        public async Task DeleteTestUserAsync()
        {
            string url = BaseUrl + "/odata/Users/Services.DeleteTestUser()";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            var response = await SignAndSendRequestAsync(request);
            // Same 4xx handling as LoginAsync: clear tokens, then throw the translated login
            // error.
            if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest && response.StatusCode < System.Net.HttpStatusCode.InternalServerError) {
                await LogoutAsync();
                throw new UnauthorizedAccessException(Translations.LoginError);
            }
        }

        /// <summary>
        /// Retries a pending device registration for the current user. It does nothing when the
        /// user is not logged in, the server is unreachable, nothing is stored or the entry is
        /// already uploaded. A failed attempt leaves the entry pending for a later call.
        /// </summary>
        public async Task SynchroniseDeviceRegistrationAsync() {
            if (!LoginCredentialsValid) return;
            if (!await PingMiHubLivestockAsync()) return;
            var user = GetUserName();
            var storage = GenericStorage<string, DeviceRegistrationKeeper>.SharedInstance;
            // Held while the keeper is read and written, so it cannot be updated between the load
            // and the save.
            using (await UserTrackingService.Mutex.LockAsync()) {
                // Keepers are stored per user name, so each user's registration is tracked on its
                // own.
                var k = await storage.TryLoadObjectAsync(user, false);
                // The flag is saved only after RegisterDeviceAsync returns, and any exception
                // skips the save and is swallowed.
                if (k != null && !k.SuccessfullyUploaded) {
                    try {
                        await RegisterDeviceAsync(k.DeviceModel, k.SerialNumber, k.FirmwareVersion);
                        k.SuccessfullyUploaded = true;
                        await storage.SaveObjectAsync(k, false);
                    }
                    catch {
                    }
                }
            }
        }

        /// <summary>
        /// Uploads stored user activities under the shared mutex. If no store entry exists, an
        /// empty one is saved and nothing is sent. When the entry is empty it returns. Only after a
        /// successful send is the store reset to empty, so failed sends keep the activities for the
        /// next call.
        /// </summary>
        public async Task SynchroniseUserTrackingEventsAsync() {
            using (await UserTrackingService.Mutex.LockAsync()) {
                var storage = GenericStorage<string, UserActivities>.SharedInstance;
                UserActivities activities;
                // Null from the key list leaves exists null, which follows the same
                // create-and-return path as false.
                var exists = (await storage.GetPrimaryKeysForAllStoredObjectsAsync())?.Any(a => a == UserTrackingService.UserTrackingKey);
                if (exists == true) {
                    activities = await storage.TryLoadObjectAsync(UserTrackingService.UserTrackingKey, false);
                    if (activities == null || !activities.activities.Any()) {
                        return;
                    }
                } else {
                    // Creates the initial empty record so later activity tracking has an entry to
                    // load.
                    await storage.SaveObjectAsync(new UserActivities(), false);
                    return;
                }

                string url = BaseUrl + "/api/UserActivities";
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                var jwt = await GetTokenAsync();
                // Refreshes only when there is no access token but a refresh token exists. Refresh
                // errors are swallowed so the upload can still go out unsigned.
                if (jwt.AccessToken == null && jwt.RefreshToken != null) {
                    try {
                        await RefreshAndCheckTokenAsync();
                    }
                    catch (Exception e) {

                    }
                }

                // This reads the token captured before the refresh, and the header is attached
                // only when that token had an access token.
                if (jwt.AccessToken != null) {
                    request.Headers.Add("Authorization",
                        "Bearer " + (await GetTokenAsync()).AccessToken);
                }

                // Any failure in serializing or sending is swallowed, and the stored activities
                // stay in place.
                try {
                    request.Content =
                        new StringContent(
                            JsonConvert.SerializeObject(activities.activities.Select(a => a).ToArray()),
                            Encoding.UTF8, "application/json");
                    var response = await ClientSendAsync(request);
                    response.EnsureSuccessStatusCode();
                    // Saving an empty UserActivities clears the uploaded entries so they are not
                    // sent again.
                    await storage.SaveObjectAsync(new UserActivities(), false);
                }
                catch (Exception e) {

                }
            }
        }

        /// <summary>
        /// Downloads a fixed XML version list and returns the Version text of the first Software
        /// entry that lists this device, or null when none matches or anything fails.
        /// </summary>
        public async Task<string> GetDeviceVersion(string device) {
            try {
                using (var webClient = new System.Net.WebClient()) {
                    var data = await webClient.DownloadDataTaskAsync(
                        "https://livestock.vendor.example/swupdates/ads_software_versions_datalinkpolaris.xml");
                    var res = Encoding.Default.GetString(data);
                    var doc = new XmlDocument();
                    // A null resolver stops LoadXml from fetching external DTDs or entities named
                    // in the document.
                    doc.XmlResolver = null;
                    doc.LoadXml(res);
                    var nodes = doc.GetElementsByTagName("Software");
                    foreach (var node in nodes) {
                        // Matching ">device<" in the inner XML means some child element's whole
                        // text equals the device name, so a name that only appears inside a longer
                        // value does not match.
                        if ((node as XmlElement).InnerXml.Contains($">{device}<")) {
                            var children = (node as XmlElement).ChildNodes;
                            foreach (var child in children) {
                                // Only direct children are searched, and the first Version child
                                // wins.
                                if ((child as XmlElement).Name == "Version") {
                                    return (child as XmlElement).InnerText;
                                }
                            }
                        }
                    }

                    return null;
                }
            }
            catch (Exception e) {
                // Download, parse and cast errors all end here, so callers see null and no
                // exception.
                return null;
            }
        }

    }
}
