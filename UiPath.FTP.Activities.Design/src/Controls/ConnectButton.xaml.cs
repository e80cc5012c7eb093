/*
 * A button for activity designers that opens ConnectionDialog for the activity in its ModelItem
 * property. Before the dialog opens, it saves the current Host, Port, Username, Password, KeyFiles
 * and SecureFTP values. On OK, only KeyFiles is written back, built from the dialog's key file and
 * pass code. On cancel, all six saved values are written back, undoing any edits made through the
 * model item while the dialog was open.
 */
using System.Activities;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;

namespace UiPath.FTP.Activities.Design.Controls
{
  public partial class ConnectButton : UserControl
  {
    /// <summary>
    /// Registered as a dependency property so that designer XAML can bind the activity's model item
    /// to it.
    /// </summary>
    public static readonly DependencyProperty ModelItemProperty = DependencyProperty.Register("ModelItem", typeof(ModelItem), typeof(ConnectButton));

    public ModelItem ModelItem
    {
      get { return GetValue(ModelItemProperty) as ModelItem; }
      set { SetValue(ModelItemProperty, value); }
    }

    public ConnectButton()
    {
      InitializeComponent();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
      var dialog = new ConnectionDialog(ModelItem);
      var hostArg = ModelItem.Properties["Host"].ComputedValue as InArgument<string>;
      var portArg = ModelItem.Properties["Port"].ComputedValue as InArgument<int>;
      var usernameArg = ModelItem.Properties["Username"].ComputedValue as InArgument<string>;
      var passwordArg = ModelItem.Properties["Password"].ComputedValue as InArgument<string>;
      var keyFilesArg = ModelItem.Properties["KeyFiles"].ComputedValue as InArgument<string>;
      bool? secureFtp = ModelItem.Properties["SecureFTP"].ComputedValue as bool?;

      if (dialog.ShowOkCancel())
      {
        var filesValue = dialog.GetKeyFilesValue();

        // A null value clears the KeyFiles argument instead of storing an argument that wraps
        // null.
        if (filesValue != null)
        {
          ModelItem.Properties["KeyFiles"].SetValue(new InArgument<string>(filesValue));
        }
        else
        {
          ModelItem.Properties["KeyFiles"].SetValue(null);
        }
      }
      else
      {
        // Restore original values before opening the dialog.
        ModelItem.Properties["Host"].SetValue(hostArg);
        ModelItem.Properties["Port"].SetValue(portArg);
        ModelItem.Properties["Username"].SetValue(usernameArg);
        ModelItem.Properties["Password"].SetValue(passwordArg);
        ModelItem.Properties["KeyFiles"].SetValue(keyFilesArg);
        ModelItem.Properties["SecureFTP"].SetValue(secureFtp);
      }
    }
  }
}
