/*
 * Designer code-behind whose constructor only loads its XAML layout.
 */
using System.Activities.Presentation;

namespace UiPath.FTP.Activities.Design
{
  public partial class DownloadUploadDesigner
  {
    public DownloadUploadDesigner()
    {
      InitializeComponent();
    }
  }
}
