/*
 * Extension helpers that split a separator-delimited address string into Exchange EmailAddress
 * objects and append them to an address collection, either all of them or only those not already
 * present.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace UiPath.Mail.Exchange.Utils
{
    internal static class ExchangeUtils
    {
        internal static void AddRange(this EmailAddressCollection collection, string addresses, char separator = ';')
        {
            collection.AddRange(addresses.ToEmailAddressEnumerable(separator));
        }

        internal static void AddUniquesInRange(this EmailAddressCollection collection, string addresses, char separator = ';')
        {
            // The filter checks against this snapshot of the entries from before the call, so two
            // equal addresses within the new string are not filtered against each other.
            var currentAddresses = collection.ToList();
            collection.AddRange(addresses.ToEmailAddressEnumerable(separator).Where(a => !currentAddresses.Contains(a)));
        }

        internal  static IEnumerable<EmailAddress> ToEmailAddressEnumerable(this string smtpAddresses, char separator = ';') =>
            smtpAddresses.Split(separator).Where(adr => !string.IsNullOrWhiteSpace(adr)).
            Select(addr => new EmailAddress(addr.Trim()));

    }
}
