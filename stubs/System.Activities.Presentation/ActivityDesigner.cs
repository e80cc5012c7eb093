// Stand-in for System.Activities.Presentation.ActivityDesigner of the .NET Framework workflow
// designer: the control that shows one activity on the canvas. Its bindings see the designer
// itself, so they reach the activity as {Binding ModelItem.X}.
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;

namespace System.Activities.Presentation
{
    public class ActivityDesigner : ContentControl
    {
        public static readonly DependencyProperty ModelItemProperty =
            DependencyProperty.Register(nameof(ModelItem), typeof(ModelItem), typeof(ActivityDesigner));

        public ActivityDesigner()
        {
            DataContext = this;
        }

        public ModelItem ModelItem
        {
            get { return (ModelItem)GetValue(ModelItemProperty); }
            set { SetValue(ModelItemProperty, value); }
        }
    }
}
