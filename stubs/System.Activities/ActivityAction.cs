// Stand-in for System.Activities.ActivityAction of the .NET Framework workflow run time: the body
// that a scope activity runs, as its designer's drop zone edits it (Body.Handler).
namespace System.Activities
{
    public sealed class ActivityAction
    {
        public Activity Handler { get; set; }
    }
}
