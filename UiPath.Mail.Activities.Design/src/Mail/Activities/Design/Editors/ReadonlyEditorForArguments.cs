/*
 * Property editor for arguments whose inline template is the "ReadonlyEditorForArguments" entry of
 * the shared editor resources.
 */
namespace UiPath.Mail.Activities.Design.Editors
{
    using System.Activities.Presentation.PropertyEditing;

    internal class ReadonlyEditorForArguments : PropertyValueEditor
    {
        public ReadonlyEditorForArguments()
        {
            this.InlineEditorTemplate = (System.Windows.DataTemplate)EditorResources.GetResources()["ReadonlyEditorForArguments"];
        }
    }
}
