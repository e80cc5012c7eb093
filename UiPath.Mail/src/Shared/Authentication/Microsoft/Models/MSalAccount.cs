/*
 * Describes a Microsoft account entry for selection lists: an address, an application id, an
 * optional tenant and a display name. The private one-argument constructor also builds placeholder
 * entries. A positive account number rewrites the name to the address followed by the number in
 * parentheses. Equality compares the name, address, application id, tenant and placeholder flag.
 * The hash mixes the same fields except the name.
 */
using Newtonsoft.Json;
using UiPath.Mail.Properties;

namespace UiPath.Shared.Authentication.Microsoft.Models
{
	public class MSalAccount
	{
		public string Name { get; private set; }
		/// <summary>
		/// True only for placeholders, which keeps them apart from real accounts whose other fields
		/// happen to match.
		/// </summary>
		private bool IsSpecial { get; }
		private const int HashingBase = unchecked((int)2166136261);
		private const int HashingMultiplier = 16777619;
		public string EmailAddress { get; }
		public string ApplicationId { get; }
		public string TenantId { get; }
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
				// Zero or negative numbers are stored but leave Name unchanged. For example,
				// address A with value 3 gives "A (3)".
				if (_accountNo > 0)
				{
					Name = $"{EmailAddress} ({value})";
				}
			}
		}

		internal static MSalAccount Separator { get { return new MSalAccount("Separator"); } }
		internal static MSalAccount AddMSalAccountItem { get { return new MSalAccount("AddExchangeAccountItem"); } }
		internal static MSalAccount PleaseSelectAccount { get { return new MSalAccount(UiPath_Mail.ExchangeApplicationCard_PleaseSelectAccountOption); } }

		private MSalAccount(string name)
		{
			IsSpecial = true;
			Name = name;
		}

		/// <summary>
		/// Name starts out as the address, and the tenant defaults to null.
		/// </summary>
		public MSalAccount(string applicationId, string emailAddress, string tenantId = null)
		{
			IsSpecial = false;
			EmailAddress = emailAddress;
			ApplicationId = applicationId;
			TenantId = tenantId;
			Name = emailAddress;
		}

		public MSalAccount(string applicationId, string emailAddress, string name, string tenantId)
		{
			IsSpecial = false;
			EmailAddress = emailAddress;
			ApplicationId = applicationId;
			Name = name;
			TenantId = tenantId;
		}

		/// <summary>
		/// Unlike the other constructors, this one writes the account number straight into the
		/// field. Bypassing the setter keeps the deserialized Name as it was stored.
		/// </summary>
		[JsonConstructor]
		public MSalAccount(string name, string emailAddress, string applicationId, string tenantId, int accountNo)
		{
			IsSpecial = false;
			EmailAddress = emailAddress;
			ApplicationId = applicationId;
			Name = name;
			TenantId = tenantId;
			_accountNo = accountNo;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is MSalAccount other))
			{
				return false;
			}
			// AccountNo is not compared, so entries that differ only in account number are equal.
			return Name == other.Name && EmailAddress == other.EmailAddress && ApplicationId == other.ApplicationId && TenantId == other.TenantId && IsSpecial == other.IsSpecial;
		}

		public override int GetHashCode()
		{
			// Each step multiplies by the FNV prime and XORs one field's hash, with nulls counting
			// as zero. Leaving Name out still agrees with Equals.
			var hash = HashingBase;
			unchecked
			{
				hash = (hash * HashingMultiplier) ^ IsSpecial.GetHashCode();
				hash = (hash * HashingMultiplier) ^ (EmailAddress == null ? 0 : EmailAddress.GetHashCode());
				hash = (hash * HashingMultiplier) ^ (ApplicationId == null ? 0 : ApplicationId.GetHashCode());
				hash = (hash * HashingMultiplier) ^ (TenantId == null ? 0 : TenantId.GetHashCode());

				return hash;
			}
		}
	}
}
