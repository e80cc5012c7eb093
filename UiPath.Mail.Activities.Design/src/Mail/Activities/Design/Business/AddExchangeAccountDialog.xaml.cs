/*
 * Code-behind for a dialog that uses the given view model as its data context and reports the
 * user's choice through DialogResult.
 */
using System.Windows;

namespace UiPath.Mail.Activities.Design.Business
{
    /// <summary>
    /// View logic
    /// </summary>
    public partial class AddExchangeAccountDialog
    {
        internal AddExchangeAccountDialog(IAddExchangeAccountViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            
            // Fills the authentication combo box with descriptions of the
            // MicrosoftAuthenticationType values.
            LocalizedComboBox.SetDescriptions<MicrosoftAuthenticationType>(AuthenticationTypeComboBox);
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // OK is the only path that sets DialogResult to true; Cancel closes without setting
            // it.
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
