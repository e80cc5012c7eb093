namespace UiPath.Mail
{
    /// <summary>
    /// Socket security of a mail connection. The names match MailKit's SecureSocketOptions, to which
    /// the values are mapped by name.
    /// </summary>
    public enum SecureSocketEncryption
    {
        None,
        Auto,
        SslOnConnect,
        StartTls,
        StartTlsWhenAvailable
    }
}
