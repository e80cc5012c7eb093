// Stand-in for System.Activities.Presentation.PropertyEditing.PropertyValueEditor of the .NET
// Framework workflow designer: an editor for the property grid, given as a WPF template.
using System.Windows;

namespace System.Activities.Presentation.PropertyEditing
{
    public class PropertyValueEditor
    {
        public DataTemplate InlineEditorTemplate { get; set; }
    }
}
