/*
 * Carries the application and tenant ids chosen for an Exchange sign-in, and whether they come
 * from the UiPath default application.
 */
using System;
using UiPath.Mail.Activities.Business;
using UiPath.Shared.Authentication.Microsoft.Enums;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Mail.Activities.Design.Contracts
{
    internal class ExchangeConnectionSettings
    {
		public string ApplicationId { get; set; }

		public string TenantId { get; set; }

		public bool IsUiPathApplication { get; set; }
	}
}
