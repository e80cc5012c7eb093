namespace UiPath.Mail
{
    /// <summary>
    /// The mailbox login (Email, Password) and the sender shown on sent mail (From, Name).
    /// </summary>
    public class UserSettings
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string From { get; set; }
        public string Name { get; set; }
    }
}
