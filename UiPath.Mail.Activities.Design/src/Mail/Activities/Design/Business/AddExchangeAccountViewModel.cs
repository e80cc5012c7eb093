/*
 * Holds the choices of a dialog for adding an Exchange account: the sign-in type, an application
 * id, a tenant id, and whether the application id is valid. Setting ApplicationId re-runs
 * validation, which sets IsValid and ErrorMessage. The first switch to CustomOAuth2Application
 * pre-fills both ids from the accounts repository's GetMostPopularApp, and that assignment also
 * goes through validation. Every setter raises PropertyChanged with its own property name, so
 * bound controls refresh.
 */
using System;
using System.ComponentModel;
using UiPath.Mail.Activities.Design.Properties;
using UiPath.Shared.Activities.Design.Localization;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Mail.Activities.Design.Business
{
    /// <summary>
    /// Data model
    /// </summary>
    public interface IAddExchangeAccountViewModel
    {
        MicrosoftAuthenticationType  AuthenticationType { get; set; }
        
        string ApplicationId { get; set; }

        string TenantId { get; set; }

        bool IsValid { get; }

        string ErrorMessage { get; }
    }

    /// <summary>
    /// Each value is shown by the name that LocalizedDisplayNameAttribute reads from the designer
    /// resources.
    /// </summary>
    public enum MicrosoftAuthenticationType
    {
        [LocalizedDisplayNameAttribute(nameof(UiPath_Mail_Activities_Design.AddExchangeAccountDialog_AuthenticationTypeDefaultApp))]
        DefaultOAuth2Application,

        [LocalizedDisplayNameAttribute(nameof(UiPath_Mail_Activities_Design.AddExchangeAccountDialog_AuthenticationTypeCustomApp))]
        CustomOAuth2Application,
    }
    
    /// <summary>
    /// View model
    /// </summary>
    internal class AddExchangeAccountViewModel : INotifyPropertyChanged, IAddExchangeAccountViewModel
    {
        private readonly IMSalAccountsRepository _accountsRepository;
        private MicrosoftAuthenticationType _authenticationType;
        /// <summary>
        /// Set after the first pre-fill, so later switches back to the custom type keep what the
        /// user typed instead of reloading the stored app.
        /// </summary>
        private bool _storedAppRetrieved = false;
        private bool _isValid;
        private string _applicationId;
        private string _tenantId;
        private string _errorMessage;
        
        public MicrosoftAuthenticationType AuthenticationType
        {
            get => _authenticationType;
            set
            {
                // The field is assigned before DoAuthTypeChange runs, because that method reads
                // AuthenticationType to decide whether to pre-fill.
                _authenticationType = value;
                DoAuthTypeChange();
                NotifyPropertyChanged();
            } 
        }

        public string ApplicationId
        {
            get => _applicationId;
            set
            {
                _applicationId = value;
                DoValidation();
                NotifyPropertyChanged();
            }
        }

        public string TenantId
        {
            get => _tenantId;
            set
            {
                _tenantId = value;
                // TenantId is not validated; only ApplicationId decides IsValid.
                NotifyPropertyChanged();
            }
        }
        
        public bool IsValid
        {
            get => _isValid;
            set
            {
                _isValid = value;
                NotifyPropertyChanged();
            }
        }
        
        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                _errorMessage = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Starting with an empty delegate means the event is never null, even when nothing has
        /// subscribed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };
        protected void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        internal AddExchangeAccountViewModel(IMSalAccountsRepository accountsRepository)
        {
            _accountsRepository = accountsRepository;
        }
        
        private void DoValidation()
        {
            // A null or empty id is invalid but gets no error text, so an untouched field shows no
            // message.
            if (string.IsNullOrEmpty(_applicationId))
            {
                IsValid = false;
                ErrorMessage = string.Empty;
                return;
            }

            // Any text that Guid.TryParse accepts is valid, with or without hyphens or braces.
            if (Guid.TryParse(_applicationId, out _))
            {
                IsValid = true;
                ErrorMessage = string.Empty;
                return;
            }

            IsValid = false;
            ErrorMessage = UiPath_Mail_Activities_Design.AddExchangeAccountDialog_InvalidApplicationID;
        }

        private void DoAuthTypeChange()
        {
            if(AuthenticationType == MicrosoftAuthenticationType.CustomOAuth2Application && !_storedAppRetrieved)
            {
                (string applicationId, string tenantId) = _accountsRepository.GetMostPopularApp();

                ApplicationId = applicationId;

                TenantId = tenantId;

                _storedAppRetrieved = true;
            }
        }
    }
}
