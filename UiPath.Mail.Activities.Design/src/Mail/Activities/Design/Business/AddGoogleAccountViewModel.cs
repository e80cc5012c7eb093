/*
 * Backs a dialog for adding a Google account: it holds the chosen authentication type plus a
 * client ID and secret, and raises PropertyChanged for every property it sets. Setting ClientId or
 * ClientSecret runs validation, but setting AuthenticationType does not validate directly.
 * Instead, the first switch to the custom type prefills both fields from the store, and their
 * setters run validation. With the default application, validation always passes with no message.
 * With a custom application, both fields must be present and well-formed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using UiPath.Mail.Contracts;
using UiPath.Mail.Google.Models;
using UiPath.Shared.Activities.Design.Localization;

namespace UiPath.Mail.Activities.Design.Business
{
    /// <summary>
    /// Display names for these values are looked up from localized resources by key.
    /// </summary>
    public enum GoogleAuthenticationType
    {
        [LocalizedDisplayName(nameof(Activities.Design.Properties.UiPath_Mail_Activities_Design.AddGmailAccountDialog_AuthenticationTypeDefaultApp))]
        DefaultOAuth2Application,
        [LocalizedDisplayName(nameof(Activities.Design.Properties.UiPath_Mail_Activities_Design.AddGmailAccountDialog_AuthenticationTypeCustomApp))]
        CustomOAuth2Application
    }

    public interface IAddGoogleAccountViewModel
    {
        GoogleAuthenticationType AuthenticationType { get; set; }
        string ClientId { get; set; }
        string ClientSecret { get; set; }
        bool IsValid { get; }
        string ErrorMessage { get; }
    }

    internal class AddGoogleAccountViewModel : INotifyPropertyChanged, IAddGoogleAccountViewModel
    {
        /// <summary>
        /// A custom client ID is valid only if it ends with this suffix, for example
        /// "x.apps.googleusercontent.com".
        /// </summary>
        private const string ClientIdEndString = "apps.googleusercontent.com";
        /// <summary>
        /// A custom secret must have exactly this many characters: 24 passes, while 23 or 25 fails.
        /// </summary>
        private const int ClientSecretCharCount = 24;

        private readonly IAccountStore<GoogleAccount> _store;
        /// <summary>
        /// Set after the first switch to the custom type, so later switches keep what the user
        /// typed instead of reloading the stored app.
        /// </summary>
        private bool _storedAppRetrieved;

        private GoogleAuthenticationType _authenticationType;
        public GoogleAuthenticationType AuthenticationType
        {
            get
            {
                return _authenticationType;
            }
            set
            {
                // The field is stored before DoAuthTypeChange so that it sees the new type, and
                // any prefilled values are validated under that type.
                _authenticationType = value;
                DoAuthTypeChange();
                NotifyPropertyChanged();
            }
        }

        private bool _isValid;

        private string _clientId;
        public string ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                _clientId = value;
                DoValidation();
                NotifyPropertyChanged();
            }
        }

        private string _clientSecret;
        public string ClientSecret
        {
            get
            {
                return _clientSecret;
            }
            set
            {
                _clientSecret = value;
                DoValidation();
                NotifyPropertyChanged();
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
                NotifyPropertyChanged();
            }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            private set
            {
                _errorMessage = value;
                NotifyPropertyChanged();
            }
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Starts with an empty handler, so raising the event with no subscribers does nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        internal AddGoogleAccountViewModel(IAccountStore<GoogleAccount> store)
        {
            _store = store;
        }

        private void DoValidation()
        {
            switch (AuthenticationType)
            {
                case GoogleAuthenticationType.DefaultOAuth2Application:
                    IsValid = true;
                    ErrorMessage = string.Empty;
                    break;
                case GoogleAuthenticationType.CustomOAuth2Application:
                    // The empty checks short-circuit first, so a null value never reaches EndsWith
                    // or Count.
                    bool isValidClientId = !FieldIsEmpty(_clientId) && FieldIsValid(_clientId, (string v) => v.EndsWith(ClientIdEndString));
                    bool isValidClientSecret = !FieldIsEmpty(_clientSecret) && FieldIsValid(_clientSecret, (string v) => v?.Count() == ClientSecretCharCount);
                    List<string> errorMessages = new List<string>();
                    // Only non-empty, malformed fields add messages; an empty field makes IsValid
                    // false without any text.
                    if (!FieldIsEmpty(_clientId) && !isValidClientId)
                    {
                        errorMessages.Add(Activities.Design.Properties.UiPath_Mail_Activities_Design.AddGmailAccountDialog_InvalidClientID);
                    }
                    if (!FieldIsEmpty(_clientSecret) && !isValidClientSecret)
                    {
                        errorMessages.Add(Activities.Design.Properties.UiPath_Mail_Activities_Design.AddGmailAccountDialog_InvalidClientSecret);
                    }
                    IsValid = isValidClientId && isValidClientSecret;
                    // If both fields are malformed, the two localized messages are joined as
                    // "first, second"; if neither is, the message is empty.
                    ErrorMessage = string.Join(", ", errorMessages);
                    break;
            }
        }

        private bool FieldIsEmpty(string fieldValue)
        {
            return string.IsNullOrEmpty(fieldValue);
        }

        private bool FieldIsValid(string fieldValue, Func<string, bool> isValid)
        {
            return isValid.Invoke(fieldValue);
        }

        private (string, string) GetCustomApp()
        {
            // Takes the first stored account with a non-empty client ID; if none exists, both
            // values come back null.
            GoogleAccount customAccount = _store.FirstOrDefault(a => !string.IsNullOrEmpty(a.ClientId));
            return (customAccount?.ClientId, customAccount?.ClientSecret);
        }

        private void DoAuthTypeChange()
        {
            if (AuthenticationType == GoogleAuthenticationType.CustomOAuth2Application && !_storedAppRetrieved)
            {
                (ClientId, ClientSecret) = GetCustomApp();
                _storedAppRetrieved = true;
            }
        }
    }
}
