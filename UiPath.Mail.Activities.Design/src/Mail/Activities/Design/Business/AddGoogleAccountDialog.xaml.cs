/*
 * Modal dialog for choosing how a Google account authenticates; OK sets DialogResult to true
 * before closing, while Cancel only closes.
 */
namespace UiPath.Mail.Activities.Design.Business
{
    using System.Windows;

    public partial class AddGoogleAccountDialog
    {
        internal AddGoogleAccountDialog(IAddGoogleAccountViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;

            LocalizedComboBox.SetDescriptions<GoogleAuthenticationType>(AuthenticationTypeComboBox);
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // With DialogResult left unset, ShowDialog returns false, so callers treat this as a
            // cancel.
            this.Close();
        }
    }
}
