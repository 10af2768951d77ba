// Stand-in for the livestock cloud API: the HTTP endpoints that the weighing app's
// MiHubLivestockService calls (sign-up, log-in, token refresh, forgot password, farm setup, session
// uploads, animal movements, user activities and device registration), served on 127.0.0.1 from the
// in-memory CloudState.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Web;
using StandIn.Http;

namespace CloudApi
{
    /// <summary>
    /// The server. Start it on a port (0 picks a free one), call the app against <see cref="BaseUrl"/>,
    /// then Stop (or Dispose) it.
    /// </summary>
    public partial class LivestockCloudServer : IDisposable
    {
        public const int DefaultPort = 5080;

        readonly LoopbackListener listener = new LoopbackListener();
        readonly byte[] signingKey = RandomNumberGenerator.GetBytes(32);

        public CloudState State { get; } = new CloudState();
        public int Port => listener.Port;
        public string BaseUrl => $"http://127.0.0.1:{Port}";

        /// <summary>
        /// Lifetime of an access token, sent as expires_in.
        /// </summary>
        public int AccessTokenSeconds { get; set; } = 3600;

        /// <summary>
        /// Raised after each request with one line saying what was asked and answered.
        /// </summary>
        public event Action<string> RequestHandled;

        public static LivestockCloudServer Start(int port)
        {
            var server = new LivestockCloudServer();
            server.Listen(port);
            return server;
        }

        public void Listen(int port) => listener.Start(port, Handle);

        public void Stop() => listener.Stop();

        public void Dispose() => Stop();

        class Reply
        {
            public int Status;
            public string Json;
            public Reply(int status, string json = null) { Status = status; Json = json; }
            public static Reply Ok(JsonNode body) => new Reply(200, body.ToJsonString());
            public static Reply Error(int status, string message) =>
                new Reply(status, new JsonObject { ["error"] = new JsonObject { ["message"] = message } }.ToJsonString());
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string method = request.Headers["X-HTTP-Method-Override"] ?? request.HttpMethod;
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimEnd('/');
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            Reply reply;
            try
            {
                reply = Route(method.ToUpperInvariant(), path, request, body);
            }
            catch (Exception ex) when (ex is JsonException || ex is FormatException || ex is InvalidOperationException)
            {
                reply = Reply.Error(400, "The request body could not be read.");
            }

            // Told before the reply goes out, so a client that got its answer finds its request told.
            RequestHandled?.Invoke($"{method} {request.Url.PathAndQuery} -> {reply.Status}");
            var response = context.Response;
            response.StatusCode = reply.Status;
            if (reply.Json != null)
            {
                var bytes = Encoding.UTF8.GetBytes(reply.Json);
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }

        Reply Route(string method, string path, HttpListenerRequest request, string body)
        {
            Match m;
            if (method == "POST" && path.Equals("/jwt/register", StringComparison.OrdinalIgnoreCase))
                return Register(body);
            if (method == "POST" && path.Equals("/jwt/login", StringComparison.OrdinalIgnoreCase))
                return Login(HttpUtility.ParseQueryString(body));
            if (method == "POST" && path.Equals("/ForgotPassword/SendLinkToResetPassword", StringComparison.OrdinalIgnoreCase))
                return ForgotPassword(body);
            // Whatever $filter, $select or other query options come with it, this stub answers GET
            // odata/Users with the signed-in user alone and reads only $expand. An OData service
            // would apply those options.
            if (method == "GET" && path.Equals("/odata/Users", StringComparison.OrdinalIgnoreCase))
                return Authorised(request, user => UsersWithFarms(user, HttpUtility.ParseQueryString(request.Url.Query)["$expand"]));
            if (method == "PATCH" && (m = Regex.Match(path, @"^/odata/Farms\((\d+)\)$", RegexOptions.IgnoreCase)).Success)
                return Authorised(request, user => UpdateFarm(user, int.Parse(m.Groups[1].Value), body));
            if (method == "PATCH" && (m = Regex.Match(path, @"^/odata/Users\('([^']*)'\)$", RegexOptions.IgnoreCase)).Success)
                return Authorised(request, user => UpdateUser(user, m.Groups[1].Value, body));
            if (TryRouteSessionUploads(method, path, request, body, out var sessionReply))
                return sessionReply;
            if (TryRouteAnimalMovements(method, path, body, out var movementReply))
                return movementReply;
            if (TryRouteUserActivities(method, path, request, body, out var activityReply))
                return activityReply;
            return Reply.Error(404, "No such resource.");
        }

        /// <summary>
        /// Reads a member of a JSON object whatever its casing (the app's serialiser keeps .NET names).
        /// </summary>
        static string Member(JsonObject o, params string[] names)
        {
            foreach (var kv in o)
            {
                if (names.Any(n => string.Equals(n, kv.Key, StringComparison.OrdinalIgnoreCase)) && kv.Value is JsonValue v && v.TryGetValue(out string s))
                    return s;
            }
            return null;
        }

        static JsonObject ParseObject(string body) => JsonNode.Parse(body) as JsonObject ?? throw new FormatException();

        static bool LooksLikeEmail(string email) => email != null && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        Reply Register(string body)
        {
            var o = ParseObject(body);
            string email = Member(o, "email", "userName", "username");
            string password = Member(o, "password");
            if (!LooksLikeEmail(email))
                return Reply.Error(400, "A valid e-mail address is required.");
            if (string.IsNullOrEmpty(password))
                return Reply.Error(400, "A password is required.");
            var user = State.AddUser(email, password, Member(o, "firstName"), Member(o, "lastName"),
                Member(o, "farmName"), Member(o, "country"), Member(o, "region"));
            if (user == null)
                return Reply.Error(400, $"The e-mail address {email.Trim()} is already registered.");
            return Reply.Ok(new JsonObject { ["userId"] = user.UserId });
        }

        Reply Login(NameValueCollection form)
        {
            User user;
            string refreshToken;
            switch (form["grant_type"])
            {
                case "password":
                    user = State.FindUser(form["username"]);
                    if (user == null || !State.CheckPassword(user, form["password"]))
                        return new Reply(401, new JsonObject { ["error"] = "invalid_grant", ["error_description"] = "The user name or password is incorrect." }.ToJsonString());
                    refreshToken = State.IssueRefreshToken(user);
                    break;
                case "refresh_token":
                    refreshToken = form["refresh_token"];
                    user = State.UserOfRefreshToken(refreshToken);
                    if (user == null)
                        return new Reply(401, new JsonObject { ["error"] = "invalid_grant", ["error_description"] = "The refresh token is not valid." }.ToJsonString());
                    break;
                default:
                    return new Reply(400, new JsonObject { ["error"] = "unsupported_grant_type" }.ToJsonString());
            }
            return Reply.Ok(new JsonObject
            {
                ["access_token"] = AccessToken(user),
                ["token_type"] = "bearer",
                ["expires_in"] = AccessTokenSeconds,
                ["refresh_token"] = refreshToken
            });
        }

        /// <summary>
        /// A JWT signed with HS256 by this server's key; its payload names the user (nameid).
        /// </summary>
        string AccessToken(User user)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string header = CloudState.Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            string payload = CloudState.Base64Url(Encoding.UTF8.GetBytes(new JsonObject
            {
                ["nameid"] = user.UserId,
                ["unique_name"] = user.Email,
                ["iat"] = now,
                ["exp"] = now + AccessTokenSeconds
            }.ToJsonString()));
            return header + "." + payload + "." + Sign(header + "." + payload);
        }

        string Sign(string data) => CloudState.Base64Url(HMACSHA256.HashData(signingKey, Encoding.ASCII.GetBytes(data)));

        /// <summary>
        /// Runs the action for the user named by a valid, unexpired bearer token; otherwise 401.
        /// </summary>
        Reply Authorised(HttpListenerRequest request, Func<User, Reply> action)
        {
            string header = request.Headers["Authorization"] ?? "";
            var parts = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim().Split('.') : new string[0];
            if (parts.Length != 3 || !CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(Sign(parts[0] + "." + parts[1])), Encoding.ASCII.GetBytes(parts[2])))
                return Reply.Error(401, "Authorization has been denied for this request.");
            var payload = JsonNode.Parse(Encoding.UTF8.GetString(Base64UrlDecode(parts[1])));
            if ((long)payload["exp"] <= DateTimeOffset.UtcNow.ToUnixTimeSeconds())
                return Reply.Error(401, "The access token has expired.");
            var user = State.FindUserById((string)payload["nameid"]);
            if (user == null)
                return Reply.Error(401, "Authorization has been denied for this request.");
            return action(user);
        }

        static byte[] Base64UrlDecode(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }

        Reply ForgotPassword(string body)
        {
            string email = Member(ParseObject(body), "email");
            var user = State.FindUser(email);
            if (user == null)
                return Reply.Error(400, "No account is registered with this e-mail address.");
            State.SendResetMail(user);
            return Reply.Ok(new JsonObject());
        }

        /// <summary>
        /// "odata/Users" for the signed-in user, with userFarms expanded to their farm. The expand's
        /// filter "farmRoleId lt N" and "farm/deleted eq false" are applied.
        /// </summary>
        Reply UsersWithFarms(User user, string expand)
        {
            // An OData service evaluates any filter inside $expand. This stub only searches the
            // whole expand string for the text "farmRoleId lt N" and "farm/deleted eq false" and
            // ignores every other clause. Without the role clause the limit is int.MaxValue, so
            // every role passes.
            var roleMatch = Regex.Match(expand ?? "", @"farmRoleId\s+lt\s+(\d+)");
            int maxRole = roleMatch.Success ? int.Parse(roleMatch.Groups[1].Value) : int.MaxValue;
            bool excludeDeleted = Regex.IsMatch(expand ?? "", @"farm/deleted\s+eq\s+false");
            var userFarms = new JsonArray();
            foreach (var farm in State.FarmsOf(user, maxRole, excludeDeleted))
            {
                userFarms.Add(new JsonObject
                {
                    ["farm"] = new JsonObject
                    {
                        ["farmId"] = farm.FarmId,
                        ["farmName"] = farm.FarmName,
                        ["country"] = farm.Country,
                        ["region"] = farm.Region
                    }
                });
            }
            return Reply.Ok(new JsonObject
            {
                ["value"] = new JsonArray(new JsonObject
                {
                    ["currentFarm_FarmId"] = user.CurrentFarmId,
                    ["userFarms"] = userFarms
                })
            });
        }

        /// <summary>
        /// PATCH of a farm by a user who may edit it (a role below GroupReport).
        /// </summary>
        Reply UpdateFarm(User user, int farmId, string body)
        {
            var farm = State.FindFarm(farmId);
            if (farm == null || farm.Deleted)
                return Reply.Error(404, $"Farm {farmId} does not exist.");
            if (!State.FarmsOf(user, (int)FarmRole.GroupReport, true).Contains(farm))
                return Reply.Error(403, "You may not edit this farm.");
            var o = ParseObject(body);
            string name = Member(o, "farmName");
            if (o.ContainsKey("farmName") && string.IsNullOrWhiteSpace(name))
                return Reply.Error(400, "The farm name is required.");
            State.Update(() =>
            {
                if (name != null) farm.FarmName = name;
                if (o.ContainsKey("country")) farm.Country = Member(o, "country");
                if (o.ContainsKey("region")) farm.Region = Member(o, "region");
            });
            return new Reply(204);
        }

        /// <summary>
        /// PATCH of the signed-in user's own record.
        /// </summary>
        Reply UpdateUser(User user, string userId, string body)
        {
            if (userId != user.UserId)
                return Reply.Error(403, "You may only change your own account.");
            var o = ParseObject(body);
            State.Update(() =>
            {
                if (o.ContainsKey("country")) user.Country = Member(o, "country");
                if (o.ContainsKey("region")) user.Region = Member(o, "region");
            });
            return new Reply(204);
        }
    }
}
