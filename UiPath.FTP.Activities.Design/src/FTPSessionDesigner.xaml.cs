/*
 * Designer for FTP session activities. Once loaded, it hides the connection button when the edited
 * item is a WithFTPSession, and it ignores any error while checking.
 */
using System.Windows;
using System.Activities.Presentation;

namespace UiPath.FTP.Activities.Design
{
  public partial class FTPSessionDesigner
  {
    public FTPSessionDesigner()
    {
      InitializeComponent();

      this.Loaded += (s, e) =>
      {
        try
        {
          if (this.ModelItem.ItemType == typeof(WithFTPSession))
          {
            btnConnection.Visibility = Visibility.Collapsed;
          }
        }
        catch { }
      };

    }
  }
}
