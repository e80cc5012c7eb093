/*
 * Collects HTTP request settings from a modal dialog and turns them into a configured HttpClient
 * activity. Init must run first: it shows the window and, on confirmation, copies the endpoint,
 * request parameters, attachments, SSL, timeout, method, certificate, and whichever authentication
 * and download options were enabled into this object's properties. GenerateActivity then reads
 * those stored values to build the activity, wrapping strings as input arguments and filling
 * credential and resource-path arguments only when the matching flag is set. Init reports false on
 * cancel or on any exception, after showing the error message.
 */
using System;
using System.Activities;
using System.Windows;
using UiPath.Web.Activities.Utils;
using UiPath.Web.Activities.Design.Properties;

namespace UiPath.Web.Activities.Design
{
    internal class HttpRequestActivityGenerator
    {
        #region Properties

        public string EndPoint { get; set; }

        public System.Collections.Generic.Dictionary<string, InArgument<string>> Headers { get; set; }

        public System.Collections.Generic.Dictionary<string, InArgument<string>> Parameters { get; set; }

        public System.Collections.Generic.Dictionary<string, InArgument<string>> UrlSegments { get; set; }

        public System.Collections.Generic.Dictionary<string, InArgument<string>> Attachments { get; set; }

        public bool EnableSSLVerification { get; set; }

        public int TimeoutMS { get; set; }

        public string ClientCertificate { get; set; }

        public string ClientCertificatePassword { get; set; }

        public Method Method { get; set; }

        private string ConsumerKey { get; set; }

        public string ConsumerSecret { get; set; }

        public string OAuth1Token { get; set; }

        public string OAuth1TokenSecret { get; set; }

        public string OAuth2Token { get; set; }

        public string ResourcePath { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool UseOAuth1 { get; set; }

        public bool UseOAuth2 { get; set; }

        public bool UseHttpAuth { get; set; }

        public bool DownloadResource { get; set; }


        public AcceptHeaderType AcceptFormat { get; set; }

        public string WorkflowPath { get; set; }

        #endregion

        /// <summary>
        /// Returns true only when the dialog closes with a true result; a null or false result
        /// returns false and leaves every property as it was. Any exception from building, showing
        /// or reading the window is shown in an error message box and also yields false, so
        /// GenerateActivity should be called only after a true result.
        /// </summary>
        public bool Init()
        {
            try
            {
                var httpcfg = new HttpRequestWindow();
                var showDialogResult = httpcfg.ShowDialog();
                // ShowDialog yields a nullable bool, so the null check comes before reading Value.
                if (showDialogResult != null && showDialogResult.Value == true)
                {
                    EndPoint = httpcfg.BaseUrl;

                    // The dictionaries are rebuilt on every confirmed Init, so entries from an
                    // earlier run never carry over.
                    Headers = new System.Collections.Generic.Dictionary<string, InArgument<string>>();
                    Parameters = new System.Collections.Generic.Dictionary<string, InArgument<string>>();
                    UrlSegments = new System.Collections.Generic.Dictionary<string, InArgument<string>>();
                    foreach (var param in httpcfg.Parameters)
                    {
                        // Rows with blank or whitespace names are dropped. Because the indexer
                        // overwrites, the last row with a given name wins: two Header rows named
                        // Accept with values a then b leave only b. A row whose type is none of
                        // the three listed adds nothing.
                        if (!string.IsNullOrWhiteSpace(param.Name))
                        {
                            if (param.Type.Equals(Utils.ParameterType.Header))
                            {
                                // The value is converted with as, so a non-string value becomes an
                                // argument holding null rather than throwing.
                                Headers[param.Name] = new InArgument<string>(param.Value as string);
                            }
                            else if (param.Type.Equals(Utils.ParameterType.Query))
                            {
                                Parameters[param.Name] = new InArgument<string>(param.Value as string);
                            }
                            else if (param.Type.Equals(Utils.ParameterType.URLSegment))
                            {
                                UrlSegments[param.Name] = new InArgument<string>(param.Value as string);
                            }
                            
                        }
                    }
                    Attachments = new System.Collections.Generic.Dictionary<string, InArgument<string>>();
                    // Attachments follow the same rules as parameters: blank names skipped, last
                    // duplicate wins.
                    foreach (var param in httpcfg.Attachments)
                    {
                        if (!string.IsNullOrWhiteSpace(param.Name))
                        {
                            Attachments[param.Name] = new InArgument<string>(param.Value as string);
                        }
                    }
                    EnableSSLVerification = httpcfg.EnableSSLVerification;
                    TimeoutMS = httpcfg.Timeout;

                    Method = httpcfg.Method;

                    ClientCertificate = httpcfg.ClientCertificate;
                    ClientCertificatePassword = httpcfg.ClientCertificatePassword;

                    // Each flag here is only ever assigned true, never reset to false, so on a
                    // reused instance it stays true once any confirmed Init has enabled that
                    // option.
                    if (httpcfg.UseOAuth1)
                    {
                        UseOAuth1 = true;
                        ConsumerKey = httpcfg.ConsumerKey;
                        ConsumerSecret = httpcfg.ConsumerSecret;

                        OAuth1Token = httpcfg.AccessToken;
                        OAuth1TokenSecret = httpcfg.AccessTokenSecret;
                    }

                    if (httpcfg.UseOAuth2)
                    {
                        UseOAuth2 = true;

                        OAuth2Token = httpcfg.AuthToken;
                    }

                    if (httpcfg.UseHttpAuth)
                    {
                        UseHttpAuth = true;

                        Username = httpcfg.Username;
                        Password = httpcfg.Password;
                    }

                    // The download path is copied only when downloading is enabled; otherwise
                    // ResourcePath keeps its previous value.
                    if (httpcfg.DownloadRes)
                    {
                        DownloadResource = true;

                        ResourcePath = httpcfg.FilePath;
                    }

                    AcceptFormat = httpcfg.FormatType;

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, UiPath_Web_Activities_Design.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

        }

        #region Methods

        /// <summary>
        /// Uses the values stored by Init; the endpoint and certificate strings are wrapped as
        /// input arguments, while the dictionaries are passed to the activity as they are. The
        /// display name comes from the resource string table.
        /// </summary>
        public global::System.Activities.Activity GenerateActivity()
        {
            var httpCActivity = new HttpClient
            {
                EndPoint = EndPoint.CreateInArgument<string>(),
                Headers = Headers,
                Parameters = Parameters,
                UrlSegments = UrlSegments,
                Attachments = Attachments,
                EnableSSLVerification = EnableSSLVerification,
                TimeoutMS = TimeoutMS,
                ClientCertificate = ClientCertificate.CreateInArgument<string>(),
                ClientCertificatePassword = ClientCertificatePassword.CreateInArgument<string>(),
                Method = Method,
                DisplayName = global::UiPath.Web.Activities.Properties.UiPath_Web_Activities.HTTPRequest,
                AcceptFormat = AcceptFormat
            };
            // The authentication blocks are checked independently, so several schemes can be set
            // on the same activity if several flags are true.
            if (UseOAuth1)
            {
                httpCActivity.ConsumerKey = ConsumerKey.CreateInArgument<string>();
                httpCActivity.ConsumerSecret = ConsumerSecret.CreateInArgument<string>();
                httpCActivity.OAuth1Token = OAuth1Token.CreateInArgument<string>();
                httpCActivity.OAuth1TokenSecret = OAuth1TokenSecret.CreateInArgument<string>();

            }
            if (UseOAuth2)
            {
                httpCActivity.OAuth2Token = OAuth2Token.CreateInArgument<string>();
            }

            if (UseHttpAuth)
            {
                // An empty or null username or password leaves that argument unset on the activity
                // instead of passing an empty string.
                if (!string.IsNullOrEmpty(Username))
                {
                    httpCActivity.Username = Username.CreateInArgument<string>();
                }
                if (!string.IsNullOrEmpty(Password))
                {
                    httpCActivity.Password = Password.CreateInArgument<string>();
                }
            }

            // Without the download flag the activity's ResourcePath is left at its default.
            if (DownloadResource)
            {
                httpCActivity.ResourcePath = ResourcePath.CreateInArgument<string>();
            }

            // The configured HttpClient is returned through the base Activity type.
            return httpCActivity;
        }

        #endregion
    }
}
