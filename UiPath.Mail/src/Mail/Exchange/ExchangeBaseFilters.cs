/*
 * Collects Exchange Web Services search conditions through chained calls and turns them into one
 * filter, which a derived class runs when it is enumerated. Conditions go into two lists. The
 * fixed ones are the email item class set in the constructor, unread and has attachments, and they
 * are always joined with And. The date and string conditions are joined with the operator from
 * WithLogicalOperator. Every chained call changes this same instance and returns it, and
 * GetFilterQuery reads the state only when asked, so the operator and limit may be set before or
 * after the filters. An unsupported field and operator pair throws ArgumentException at the call
 * that adds it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using UiPath.Mail.Contracts;
using UiPath.Mail.Extensions;
using UiPath.Mail.Outlook.Queries;
using MailResources = UiPath.Mail.Properties.UiPath_Mail;

namespace UiPath.Mail.Exchange
{
    internal abstract class ExchangeBaseFilters : IQueriableEmailCollection
    {
        protected readonly string _selectedAccount;
        protected readonly string _folderName;
        protected readonly IMailService _mailService;
        /// <summary>
        /// Conditions that must all hold; the constructor puts the item class restriction first,
        /// and OnlyUnread and OnlyWithAttachments append to it.
        /// </summary>
        private readonly List<SearchFilter> _filterCollection;
        /// <summary>
        /// Joins the entries of _logicalFilters; GetFilterQuery treats And as And and any other
        /// value as Or, and if it is never set it keeps the enum's default value.
        /// </summary>
        private Implementation.MailFilterLogicalOperator _logicalOperator;
        /// <summary>
        /// User conditions from the date and string filters, nested in the query as a single group
        /// under the fixed conditions.
        /// </summary>
        private readonly List<SearchFilter> _logicalFilters;
        /// <summary>
        /// Upper count that the derived classes hand to the mail service; WithLimit replaces it
        /// without any range check.
        /// </summary>
        protected int _mailNumberLimit = 100;

        protected ExchangeBaseFilters(IMailService mailService, string selectedAccount, string folderName)
        {
            _mailService = mailService;
            _selectedAccount = selectedAccount;
            _folderName = folderName;
            _filterCollection = new List<SearchFilter>();
            _logicalFilters = new List<SearchFilter>();
            // Added before any other condition so that every query, even one with no user filters,
            // is limited to the email item class.
            _filterCollection.Add(EmailFilter());
        }

        public IQueriableEmailCollection OnlyUnread()
        {
            // Goes into the fixed list, so it narrows the result even when the user conditions are
            // joined with Or.
            _filterCollection.Add(new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, false));
            return this;
        }
        public IQueriableEmailCollection OnlyWithAttachments()
        {
            _filterCollection.Add(new SearchFilter.IsEqualTo(ItemSchema.HasAttachments, true));
            return this;
        }
        public IQueriableEmailCollection WithLimit(int mailNumberLimit)
        {
            _mailNumberLimit = mailNumberLimit;
            return this;
        }

        public IQueriableEmailCollection WithLogicalOperator(Implementation.MailFilterLogicalOperator logicalOperator)
        {
            // Only stored here; it takes effect in GetFilterQuery, so calling it after the filters
            // still applies.
            _logicalOperator = logicalOperator;
            return this;
        }
        /// <summary>
        /// The field argument is not read: the condition always tests received time against the
        /// date from DateFilterOptionMapper, with inclusive bounds. Operators other than NewerThan
        /// and OlderThan match no case and add nothing.
        /// </summary>
        public IQueriableEmailCollection WithDateFilter(Implementation.MailFilterField field, Implementation.MailFilterOperator filterOperator, Implementation.DateFilterOption date)
        {
            switch (filterOperator)
            {
                case Implementation.MailFilterOperator.NewerThan:
                    _logicalFilters.Add(new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeReceived, DateFilterOptionMapper.GetExchangeDate(date)));
                    break;
                case Implementation.MailFilterOperator.OlderThan:
                    _logicalFilters.Add(new SearchFilter.IsLessThanOrEqualTo(ItemSchema.DateTimeReceived, DateFilterOptionMapper.GetExchangeDate(date)));
                    break;
            }
            return this;
        }
        public IQueriableEmailCollection WithStringFilter(Implementation.MailFilterField field, Implementation.MailFilterOperator filterOperator, string value)
        {
            // Checked first: emptiness tests on the body are rejected before any value check.
            if (field == Implementation.MailFilterField.Body &&
                (filterOperator == Implementation.MailFilterOperator.IsEmpty || filterOperator == Implementation.MailFilterOperator.IsNotEmpty))
            {
                throw new ArgumentException(string.Format(MailResources.ExchangeFilerOperationNotSupported, filterOperator.GetLocalizedDisplayName(), field.GetLocalizedDisplayName()));
            }
            // Every operator except IsEmpty and IsNotEmpty needs text, so a null or empty value
            // throws here. This runs before the field switch, so it also covers the recipient and
            // date fields.
            if (string.IsNullOrEmpty(value) && OperatorWithValue(filterOperator))
            {
                throw new ArgumentException(string.Format(MailResources.ExchangeFilerOperationNotSupported, filterOperator.GetLocalizedDisplayName(), field.GetLocalizedDisplayName()));
            }

            PropertyDefinition prop;
            // Recipient and date fields return early through their own helpers, so the operator
            // switch below only sees Body, From and Subject.
            switch (field)
            {
                case Implementation.MailFilterField.Body:
                    prop = ItemSchema.Body;
                    break;
                case Implementation.MailFilterField.From:
                    prop = EmailMessageSchema.Sender;
                    break;
                case Implementation.MailFilterField.Subject:
                    prop = ItemSchema.Subject;
                    break;
                case Implementation.MailFilterField.To:
                case Implementation.MailFilterField.CC:
                case Implementation.MailFilterField.BCC:
                    return FilterByReceivers(field, filterOperator, value);
                case Implementation.MailFilterField.Date:
                    return FilterByDate(filterOperator, value);
                default:
                    throw new ArgumentException($"unsupported value {field}");
            }
            // Contains and NotContains match anywhere and ignore case, StartsWith matches a prefix
            // with loose comparison, and Equals compares the whole string ignoring case. For
            // example, Subject with Contains and "invoice" matches a subject of "Re: Invoice".
            // EndsWith, NewerThan and OlderThan reach the default case and throw.
            switch (filterOperator)
            {
                case Implementation.MailFilterOperator.Contains:
                    _logicalFilters.Add(new SearchFilter.ContainsSubstring(prop, value, ContainmentMode.Substring,
                        ComparisonMode.IgnoreCase));
                    break;
                case Implementation.MailFilterOperator.NotContains:
                    _logicalFilters.Add(new SearchFilter.Not(new SearchFilter.ContainsSubstring(prop, value,ContainmentMode.Substring, ComparisonMode.IgnoreCase)));
                    break;
                case Implementation.MailFilterOperator.StartsWith:
                    _logicalFilters.Add(new SearchFilter.ContainsSubstring(prop, value, ContainmentMode.Prefixed, ComparisonMode.Loose));
                    break;
                case Implementation.MailFilterOperator.Equals:
                    _logicalFilters.Add(new SearchFilter.ContainsSubstring(prop, value, ContainmentMode.FullString, ComparisonMode.IgnoreCase));
                    break;
                case Implementation.MailFilterOperator.IsNotEmpty:
                    _logicalFilters.Add(new SearchFilter.Exists(prop));
                    break;
                case Implementation.MailFilterOperator.IsEmpty:
                    _logicalFilters.Add(new SearchFilter.Not(new SearchFilter.Exists(prop)));
                    break;
                default:
                    throw new ArgumentException(string.Format(MailResources.ExchangeFilerOperationNotSupported, filterOperator.GetLocalizedDisplayName(), field.GetLocalizedDisplayName()));
            }
            return this;
        }

        /// <summary>
        /// Handles the Date field given as text: only NewerThan and OlderThan are accepted, and
        /// both bounds on received time are inclusive.
        /// </summary>
        private IQueriableEmailCollection FilterByDate(Implementation.MailFilterOperator filterOperator, string value)
        {
            if (filterOperator != Implementation.MailFilterOperator.NewerThan &&
                filterOperator != Implementation.MailFilterOperator.OlderThan)
            {
                throw new ArgumentException(string.Format(MailResources.ExchangeFilerOperationNotSupported, filterOperator.GetLocalizedDisplayName(), Implementation.MailFilterField.Date.GetLocalizedDisplayName()));
            }

            var prop = ItemSchema.DateTimeReceived;
            // Parsed with the current culture's rules; text that is not a date throws
            // FormatException, and null cannot reach here because the value check rejects it
            // first.
            var date = DateTime.Parse(value);

            switch (filterOperator)
            {
                case Implementation.MailFilterOperator.NewerThan:
                    _logicalFilters.Add(new SearchFilter.IsGreaterThanOrEqualTo(prop, date));
                    break;
                case Implementation.MailFilterOperator.OlderThan:
                    _logicalFilters.Add(new SearchFilter.IsLessThanOrEqualTo(prop, date));
                    break;
            }
            return this;
        }
        /// <summary>
        /// To and CC are matched against the recipient display-text properties; BCC and any other
        /// field throw, because only these two properties are mapped.
        /// </summary>
        private IQueriableEmailCollection FilterByReceivers(Implementation.MailFilterField field, Implementation.MailFilterOperator filterOperator, string value)
        {
            PropertyDefinition prop = null;
            if (field == Implementation.MailFilterField.To)
                prop = ItemSchema.DisplayTo;
            else if (field == Implementation.MailFilterField.CC)
                prop = ItemSchema.DisplayCc;
            else
                throw new ArgumentException(string.Format(MailResources.ExchangeFilerOperationNotSupported, filterOperator.GetLocalizedDisplayName(), field.GetLocalizedDisplayName()));
       
            // Only Contains, NotContains and StartsWith are supported for recipients, with the
            // same matching modes as the other string fields; every other operator throws.
            switch (filterOperator)
            {
                case Implementation.MailFilterOperator.Contains:
                    _logicalFilters.Add(new SearchFilter.ContainsSubstring(prop, value, ContainmentMode.Substring,
                        ComparisonMode.IgnoreCase));
                    break;
                case Implementation.MailFilterOperator.NotContains:
                    _logicalFilters.Add(new SearchFilter.Not(new SearchFilter.ContainsSubstring(prop, value,
                        ContainmentMode.Substring, ComparisonMode.IgnoreCase)));
                    break;
                case Implementation.MailFilterOperator.StartsWith:
                    _logicalFilters.Add(new SearchFilter.ContainsSubstring(prop, value, ContainmentMode.Prefixed,
                        ComparisonMode.Loose));
                    break;
                case Implementation.MailFilterOperator.Equals:
                case Implementation.MailFilterOperator.EndsWith:
                case Implementation.MailFilterOperator.OlderThan:
                case Implementation.MailFilterOperator.IsEmpty:
                case Implementation.MailFilterOperator.IsNotEmpty:
                default:
                    throw new ArgumentException(string.Format(MailResources.ExchangeFilerOperationNotSupported, filterOperator.GetLocalizedDisplayName(), field.GetLocalizedDisplayName()));
            }

            return this;
        }
        /// <summary>
        /// Returns false only for IsEmpty and IsNotEmpty, the two operators that take no text.
        /// </summary>
        private bool OperatorWithValue(Implementation.MailFilterOperator filterOperator)
        {
            if (filterOperator == Implementation.MailFilterOperator.IsEmpty || filterOperator == Implementation.MailFilterOperator.IsNotEmpty)
            {
                return false;
            }

            return true;
        }

        public abstract IEnumerator<System.Net.Mail.MailMessage> GetEnumerator();

        /// <summary>
        /// Builds a new filter tree on each call: an And of the fixed conditions, with the user
        /// conditions nested as one more child. For example, OnlyUnread plus Subject Contains "a"
        /// and From Contains "b" with Or gives And(item class, unread, Or(subject, sender)).
        /// </summary>
        public object GetFilterQuery()
        {
            var filters = new SearchFilter.SearchFilterCollection(LogicalOperator.And, _filterCollection.AsEnumerable());

            // With no user conditions nothing is nested, so the query holds only the fixed
            // conditions.
            if (_logicalFilters.Any())
            {
                SearchFilter.SearchFilterCollection logicalFilters = new SearchFilter.SearchFilterCollection((_logicalOperator == Implementation.MailFilterLogicalOperator.And) ? LogicalOperator.And : LogicalOperator.Or, _logicalFilters.AsEnumerable());
                filters.Add(logicalFilters);
            }

            return filters;
        }

        /// <summary>
        /// Matches the item class exactly, so only items whose class is IPM.Note, the Exchange
        /// class for ordinary email, are returned.
        /// </summary>
        private static SearchFilter.IsEqualTo EmailFilter()
        {
            return new SearchFilter.IsEqualTo(ItemSchema.ItemClass, "IPM.Note");
        }

        /// <summary>
        /// The non-generic enumerator forwards to the derived class's generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
