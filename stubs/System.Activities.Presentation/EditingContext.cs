// Stand-in for System.Activities.Presentation.EditingContext of the .NET Framework workflow
// designer: the designer's shared state, handed from a model item to the dialogs it opens.
namespace System.Activities.Presentation
{
    public class EditingContext
    {
    }
}
