// Stand-in for the livestock cloud API's animal-movement endpoints that the weighing app's
// MiHubLivestockService calls: GET manifest.json (the app's reachability ping) and
// POST api/AnimalMovement (a NAIT movement checked against NAIT logins and an animal register
// kept in memory; also the app's NAIT login check, which sends no animals).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace CloudApi
{
    /// <summary>
    /// A NAIT login and the location numbers (NAIT numbers) it may act for.
    /// </summary>
    public class NaitAccount
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public List<string> NaitNumbers { get; } = new List<string>();
        public int FailedLogins { get; set; }
    }

    /// <summary>
    /// An animal NAIT knows: where it is and whether it died.
    /// </summary>
    public class NaitAnimal
    {
        public string Eid { get; set; }
        public string Location { get; set; }
        public bool Dead { get; set; }
    }

    /// <summary>
    /// A movement request as the stand-in took it, with the result it answered.
    /// </summary>
    public class ReceivedMovement
    {
        public int MovementType { get; set; }
        public string ClientKey { get; set; }
        public string OtherClientKey { get; set; }
        public List<string> AnimalIds { get; } = new List<string>();
        public int Result { get; set; }
        public string DataLinkDeviceId { get; set; }
    }

    public partial class LivestockCloudServer
    {
        // AnimalTransferResult of the app.
        const int Success = 0, PartialSuccess = 1, Failure = 2, UnAuthorised = 5;
        // AnimalMovementTypes of the app (NAIT).
        const int NaitRegistration = 201, NaitReceive = 203, NaitSend = 204, NaitUpdateStatusToDead = 206;
        const int NaitIntegration = 2;
        public const int NaitLoginAttemptsBeforeLock = 3;

        readonly object movementSync = new object();
        readonly List<NaitAccount> naitAccounts = new List<NaitAccount>();
        readonly Dictionary<string, NaitAnimal> naitAnimals = new Dictionary<string, NaitAnimal>();
        readonly List<ReceivedMovement> movements = new List<ReceivedMovement>();

        public NaitAccount AddNaitAccount(string username, string password, params string[] naitNumbers)
        {
            var account = new NaitAccount { Username = username, Password = password };
            account.NaitNumbers.AddRange(naitNumbers);
            lock (movementSync) naitAccounts.Add(account);
            return account;
        }

        public NaitAnimal FindNaitAnimal(string eid)
        {
            lock (movementSync) return naitAnimals.TryGetValue(eid, out var animal) ? animal : null;
        }

        /// <summary>
        /// The movement requests taken so far, login checks included.
        /// </summary>
        public IReadOnlyList<ReceivedMovement> Movements { get { lock (movementSync) return movements.ToList(); } }

        bool TryRouteAnimalMovements(string method, string path, string body, out Reply reply)
        {
            reply = null;
            if (method == "GET" && path.Equals("/manifest.json", StringComparison.OrdinalIgnoreCase))
                reply = Reply.Ok(new JsonObject
                {
                    ["name"] = "Livestock",
                    ["icons"] = new JsonArray(
                        new JsonObject { ["src"] = "android-chrome-192x192.png", ["sizes"] = "192x192" },
                        new JsonObject { ["src"] = "android-chrome-256x256.png", ["sizes"] = "256x256" })
                });
            else if (method == "POST" && path.Equals("/api/AnimalMovement", StringComparison.OrdinalIgnoreCase))
                reply = AnimalMovement(ParseObject(body));
            return reply != null;
        }

        static int Number(JsonObject o, string name) =>
            Field(o, name) is JsonValue v && v.TryGetValue(out int n) ? n : 0;

        static Reply Movement(int result, string message, JsonObject errors = null, JsonObject successes = null) =>
            Reply.Ok(new JsonObject
            {
                ["Message"] = message,
                ["AnimalTransferResult"] = result,
                ["AnimalErrors"] = errors ?? new JsonObject(),
                ["AnimalSuccesses"] = successes ?? new JsonObject()
            });

        Reply AnimalMovement(JsonObject request)
        {
            if (Number(request, "IntegrationType") != NaitIntegration)
                return Movement(Failure, "Only NAIT movements are taken here.");

            int type = Number(request, "AnimalMovementType");
            string client = Member(request, "ClientKey");
            string other = Member(request, "OtherClientKey");
            var ids = (request["ExternalAnimalIds"] as JsonArray ?? new JsonArray()).Select(n => n is JsonValue v && v.TryGetValue(out string s) ? s : null).Where(id => !string.IsNullOrWhiteSpace(id)).ToList();

            lock (movementSync)
            {
                var received = new ReceivedMovement { MovementType = type, ClientKey = client, OtherClientKey = other, DataLinkDeviceId = Member(request, "DataLinkDeviceId") };
                received.AnimalIds.AddRange(ids);
                movements.Add(received);
                var reply = NaitMovement(request, type, client, other, ids, out int result);
                received.Result = result;
                return reply;
            }
        }

        Reply NaitMovement(JsonObject request, int type, string client, string other, List<string> ids, out int result)
        {
            string username = Member(request, "Username");
            var account = naitAccounts.FirstOrDefault(a => string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase));
            if (account != null && account.FailedLogins >= NaitLoginAttemptsBeforeLock)
            {
                result = UnAuthorised;
                return Movement(result, "Too many incorrect login attempts. The NAIT login is locked.");
            }
            if (account == null || account.Password != Member(request, "Password"))
            {
                if (account != null) account.FailedLogins++;
                result = UnAuthorised;
                return Movement(result, "The NAIT username or password is incorrect.");
            }
            account.FailedLogins = 0;

            if (!account.NaitNumbers.Contains(client))
            {
                result = Failure;
                return Movement(result, $"The NAIT number {client} is not linked to this NAIT login.");
            }
            if ((type == NaitSend || type == NaitReceive) && string.IsNullOrWhiteSpace(other))
            {
                result = Failure;
                return Movement(result, "The other party's NAIT number is missing.");
            }
            if (type != NaitRegistration && type != NaitSend && type != NaitReceive && type != NaitUpdateStatusToDead)
            {
                result = Failure;
                return Movement(result, $"Movement type {type} is not known.");
            }

            var errors = new JsonObject();
            var successes = new JsonObject();
            foreach (var eid in ids.Distinct())
            {
                naitAnimals.TryGetValue(eid, out var animal);
                string problem = null;
                switch (type)
                {
                    case NaitRegistration:
                        if (animal != null) problem = "The animal is already registered.";
                        else naitAnimals[eid] = new NaitAnimal { Eid = eid, Location = client };
                        break;
                    case NaitSend:
                        if (animal == null || animal.Dead || animal.Location != client) problem = $"The animal is not at {client}.";
                        else animal.Location = other;
                        break;
                    case NaitReceive:
                        // The sender may or may not have declared the move already.
                        if (animal == null || animal.Dead || (animal.Location != other && animal.Location != client)) problem = $"The animal is not at {other}.";
                        else animal.Location = client;
                        break;
                    case NaitUpdateStatusToDead:
                        if (animal == null || animal.Dead || animal.Location != client) problem = $"The animal is not alive at {client}.";
                        else animal.Dead = true;
                        break;
                }
                if (problem == null) successes[eid] = "OK";
                else errors[eid] = problem;
            }

            if (errors.Count == 0)
            {
                result = Success;
                return Movement(result, ids.Count == 0 ? "Login accepted." : $"{successes.Count} animals accepted.", errors, successes);
            }
            result = successes.Count > 0 ? PartialSuccess : Failure;
            return Movement(result, successes.Count > 0 ? $"{errors.Count} animals were refused." : "No animal was accepted.", errors, successes);
        }
    }
}
