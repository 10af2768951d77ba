namespace DataLink.Model
{
    /// <summary>
    /// The body of a sign-up (POST jwt/register).
    /// </summary>
    public class RegisterUserModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Country { get; set; }
    }
}
