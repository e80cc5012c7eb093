namespace UiPath.Mail.Contracts
{
    /// <summary>
    /// Marks the account types that an account store holds.
    /// </summary>
    public interface IAccount
    {
    }
}
