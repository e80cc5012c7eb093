namespace UiPath.MicrosoftOffice365.Enums
{
    /// <summary>
    /// How the Graph client signs in.
    /// </summary>
    public enum AuthenticationType
    {
        InteractiveToken,
        IntegratedWindowsAuthentication,
        UsernameAndPassword
    }
}
