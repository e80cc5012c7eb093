/*
 * Designer code-behind whose constructor only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using UiPath.Shared.Activities.Design.Animations;

namespace UiPath.MicrosoftOffice365.Activities.Design.Designers
{
    public partial class InsertRowsColumnsDesigner
    {
        public InsertRowsColumnsDesigner()
        {
            InitializeComponent();
        }
    }
}
