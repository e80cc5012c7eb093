// Stand-in for the GetEditingContext() extension of the .NET Framework workflow designer. It lives
// in a class of its own name because the mail designer has an internal class named
// System.Activities.Presentation.Model.ModelItemExtensions.
namespace System.Activities.Presentation.Model
{
    public static class ModelItemEditingExtensions
    {
        /// <summary>The editing context the model item was made in (null outside a designer).</summary>
        public static EditingContext GetEditingContext(this ModelItem modelItem)
        {
            return modelItem.Context;
        }
    }
}
