/*
 * Represents a Gmail account entry with a display name, an address and client credentials. The
 * one-argument constructor also builds placeholder entries for separators, the add-account item
 * and the select prompt. Setting a positive account number rewrites the display name to the
 * address followed by that number. Equality compares the name, address, credentials and
 * placeholder flag. The hash mixes the same fields except the name.
 */
using Newtonsoft.Json;
using UiPath.Mail.Contracts;
using UiPath.Mail.Properties;

namespace UiPath.Mail.Google.Models
{
    public class GoogleAccount : IAccount
    {
        /// <summary>
        /// Set to true only by the one-argument constructor, so a placeholder never equals a real
        /// account that has the same name and null fields.
        /// </summary>
        private bool IsSpecial { get; }
        /// <summary>
        /// 32-bit FNV offset basis and prime, used by GetHashCode to mix field hashes.
        /// </summary>
        private const int HashingBase = unchecked((int)2166136261);
        private const int HashingMultiplier = 16777619;
        private int _accountNo;
        public int AccountNo
        {
            get
            {
                return _accountNo;
            }
            internal set
            {
                _accountNo = value;
                // Zero or negative values are stored but leave DisplayName as it was. For example,
                // address A with value 2 gives "A (2)".
                if (_accountNo > 0)
                {
                    DisplayName = $"{EmailAddress} ({value})";
                }
            }
        }

        public string Id { get; }
        [JsonProperty(nameof(DisplayName))]
        public string DisplayName { get; private set; }
        [JsonProperty(nameof(EmailAddress))]
        public string EmailAddress { get; private set; }
        public string ClientId { get; }
        public string ClientSecret { get; }

        /// <summary>
        /// Each access builds a new instance. Two such instances still compare equal because they
        /// share the name and the placeholder flag.
        /// </summary>
        internal static GoogleAccount Separator { get { return new GoogleAccount("Separator"); } }
        internal static GoogleAccount AddGmailAccountItem { get { return new GoogleAccount("AddGmailAccountItem"); } }
        internal static GoogleAccount PleaseSelectAccount { get { return new GoogleAccount(UiPath_Mail.GmailApplicationCard_PleaseSelectAccountOption); } }

        public GoogleAccount(string displayName)
        {
            IsSpecial = true;
            DisplayName = displayName;
        }
        public GoogleAccount(string displayName, string email, string clientId, string clientSecret)
        {
            IsSpecial = false;
            DisplayName = displayName;
            EmailAddress = email;
            ClientId = clientId;
            ClientSecret = clientSecret;
        }

        /// <summary>
        /// Json.NET uses this constructor for deserialization. AccountNo is not among its
        /// parameters, so DisplayName is restored exactly as stored.
        /// </summary>
        [JsonConstructor]
        public GoogleAccount(string id, string displayName, string email, string clientId, string clientSecret)
        {
            IsSpecial = false;
            Id = id;
            EmailAddress = email;
            DisplayName = displayName;
            ClientId = clientId;
            ClientSecret = clientSecret;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is GoogleAccount other))
            {
                return false;
            }
            // Id and AccountNo take no part in equality.
            return DisplayName == other.DisplayName && EmailAddress == other.EmailAddress && ClientId == other.ClientId && ClientSecret == other.ClientSecret && IsSpecial == other.IsSpecial;
        }

        public override int GetHashCode()
        {
            // DisplayName is left out of the hash. This still agrees with Equals, because equal
            // objects share every hashed field.
            var hash = HashingBase;
            unchecked
            {
                hash = (hash * HashingMultiplier) ^ IsSpecial.GetHashCode();
                hash = (hash * HashingMultiplier) ^ (EmailAddress == null ? 0 : EmailAddress.GetHashCode());
                hash = (hash * HashingMultiplier) ^ (ClientId == null ? 0 : ClientId.GetHashCode());
                hash = (hash * HashingMultiplier) ^ (ClientSecret == null ? 0 : ClientSecret.GetHashCode());

                return hash;
            }
        }
    }
}
