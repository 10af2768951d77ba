// Stand-in for the livestock cloud API's data: its user accounts, farms, issued tokens and
// password-reset mails, held in memory only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CloudApi
{
    /// <summary>
    /// Farm roles as the app numbers them (SuperUser 0, Admin 1, Editor 2, GroupReport 3).
    /// </summary>
    public enum FarmRole
    {
        SuperUser = 0,
        Admin = 1,
        Editor = 2,
        GroupReport = 3
    }

    public class Farm
    {
        public int FarmId { get; set; }
        public string FarmName { get; set; }
        public string Country { get; set; }
        public string Region { get; set; }
        public bool Deleted { get; set; }
    }

    public class UserFarm
    {
        public int FarmId { get; set; }
        public FarmRole Role { get; set; }
    }

    public class User
    {
        public string UserId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Country { get; set; }
        public string Region { get; set; }
        public int? CurrentFarmId { get; set; }
        public List<UserFarm> UserFarms { get; } = new List<UserFarm>();
        internal byte[] Salt { get; set; }
        internal byte[] PasswordHash { get; set; }
    }

    /// <summary>
    /// A reset link mailed by "ForgotPassword/SendLinkToResetPassword".
    /// </summary>
    public class PasswordResetMail
    {
        public string Email { get; set; }
        public string Code { get; set; }
        public DateTime SentUtc { get; set; }
    }

    /// <summary>
    /// The server's state. Every member locks, so the listener's requests and a test may use it at once.
    /// </summary>
    public class CloudState
    {
        readonly object sync = new object();
        readonly List<User> users = new List<User>();
        readonly List<Farm> farms = new List<Farm>();
        readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        readonly List<PasswordResetMail> resetMails = new List<PasswordResetMail>();
        int nextFarmId = 1;

        public IReadOnlyList<User> Users { get { lock (sync) return users.ToList(); } }
        public IReadOnlyList<Farm> Farms { get { lock (sync) return farms.ToList(); } }
        public IReadOnlyList<PasswordResetMail> PasswordResetMails { get { lock (sync) return resetMails.ToList(); } }

        public User FindUser(string email)
        {
            lock (sync) return users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public User FindUserById(string userId)
        {
            lock (sync) return users.FirstOrDefault(u => u.UserId == userId);
        }

        public Farm FindFarm(int farmId)
        {
            lock (sync) return farms.FirstOrDefault(f => f.FarmId == farmId);
        }

        /// <summary>
        /// Creates the account with a farm of its own (the user is its admin and it is the current
        /// farm). Returns null when the e-mail is already registered.
        /// </summary>
        public User AddUser(string email, string password, string firstName = null, string lastName = null,
            string farmName = null, string country = null, string region = null)
        {
            lock (sync)
            {
                if (FindUser(email) != null) return null;
                var user = new User
                {
                    UserId = Guid.NewGuid().ToString(),
                    Email = email.Trim(),
                    FirstName = firstName,
                    LastName = lastName,
                    Country = country,
                    Region = region,
                    Salt = RandomNumberGenerator.GetBytes(16)
                };
                user.PasswordHash = Hash(user.Salt, password);
                var farm = new Farm
                {
                    FarmId = nextFarmId++,
                    FarmName = string.IsNullOrWhiteSpace(farmName) ? (string.IsNullOrWhiteSpace(firstName) ? "My farm" : firstName.Trim() + "'s farm") : farmName.Trim(),
                    Country = country,
                    Region = region
                };
                farms.Add(farm);
                user.UserFarms.Add(new UserFarm { FarmId = farm.FarmId, Role = FarmRole.Admin });
                user.CurrentFarmId = farm.FarmId;
                users.Add(user);
                return user;
            }
        }

        public bool CheckPassword(User user, string password)
        {
            return CryptographicOperations.FixedTimeEquals(Hash(user.Salt, password ?? ""), user.PasswordHash);
        }

        public string IssueRefreshToken(User user)
        {
            var token = Base64Url(RandomNumberGenerator.GetBytes(32));
            lock (sync) refreshTokens[token] = user.UserId;
            return token;
        }

        /// <summary>
        /// The user a refresh token was issued to, or null.
        /// </summary>
        public User UserOfRefreshToken(string refreshToken)
        {
            lock (sync)
            {
                return refreshToken != null && refreshTokens.TryGetValue(refreshToken, out var userId) ? FindUserById(userId) : null;
            }
        }

        /// <summary>
        /// Unlike the real API, which mails a reset link, this stub sends nothing. The mail and its
        /// random code are only appended to the in-memory list that PasswordResetMails and Describe
        /// read back.
        /// </summary>
        public PasswordResetMail SendResetMail(User user)
        {
            var mail = new PasswordResetMail { Email = user.Email, Code = Base64Url(RandomNumberGenerator.GetBytes(16)), SentUtc = DateTime.UtcNow };
            lock (sync) resetMails.Add(mail);
            return mail;
        }

        /// <summary>
        /// The farms a user holds a role below maxRole on, leaving out deleted farms when asked.
        /// </summary>
        public List<Farm> FarmsOf(User user, int maxRoleExclusive, bool excludeDeleted)
        {
            lock (sync)
            {
                return user.UserFarms.Where(uf => (int)uf.Role < maxRoleExclusive)
                    .Select(uf => FindFarm(uf.FarmId))
                    .Where(f => f != null && !(excludeDeleted && f.Deleted))
                    .ToList();
            }
        }

        public void Update(Action change)
        {
            lock (sync) change();
        }

        /// <summary>
        /// One line per user and farm, for the console.
        /// </summary>
        public string Describe()
        {
            lock (sync)
            {
                var sb = new StringBuilder();
                foreach (var u in users)
                {
                    sb.AppendLine($"  user {u.Email} id={u.UserId} country={u.Country} region={u.Region} currentFarm={u.CurrentFarmId}");
                }
                foreach (var f in farms)
                {
                    sb.AppendLine($"  farm {f.FarmId} \"{f.FarmName}\" country={f.Country} region={f.Region}{(f.Deleted ? " deleted" : "")}");
                }
                foreach (var m in resetMails)
                {
                    sb.AppendLine($"  reset link mailed to {m.Email} at {m.SentUtc:u}");
                }
                return sb.ToString();
            }
        }

        static byte[] Hash(byte[] salt, string password)
        {
            return Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 10000, HashAlgorithmName.SHA256, 32);
        }

        public static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
