namespace UiPath.Mail
{
    /// <summary>
    /// Mail server host, port and timeout in milliseconds.
    /// </summary>
    public class ServerSettings
    {
        public string Server { get; set; }
        public int? Port { get; set; }
        public int? Timeout { get; set; }
    }
}
