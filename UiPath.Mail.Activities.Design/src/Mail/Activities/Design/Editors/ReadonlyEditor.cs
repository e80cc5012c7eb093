/*
 * Property editor whose inline template is the "ReadonlyEditor" entry of the shared editor
 * resource dictionary.
 */
namespace UiPath.Mail.Activities.Design.Editors
{
    using System.Activities.Presentation.PropertyEditing;

    internal class ReadonlyEditor : PropertyValueEditor
    {
        public ReadonlyEditor()
        {
            this.InlineEditorTemplate = (System.Windows.DataTemplate)EditorResources.GetResources()["ReadonlyEditor"];
        }
    }
}
