using System.Activities;

namespace UiPath.FTP.Activities
{
  /// <summary>
  /// Scope that runs its body with an FTP session opened elsewhere, so it takes no connection
  /// settings and its designer hides the connect button. Only the designer side is here: the FTP
  /// activities themselves are not in the repository.
  /// </summary>
  public class WithFTPSession : Activity
  {
    public ActivityAction Body { get; set; } = new ActivityAction();
  }
}
