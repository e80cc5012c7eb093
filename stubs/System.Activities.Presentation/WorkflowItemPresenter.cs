// Stand-in for System.Activities.Presentation.WorkflowItemPresenter of the .NET Framework workflow
// designer: a drop zone that holds one activity (Item), showing HintText while it is empty. An
// activity dropped on it becomes its Item.
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;

namespace System.Activities.Presentation
{
    public class WorkflowItemPresenter : ContentControl
    {
        public static readonly DependencyProperty ItemProperty =
            DependencyProperty.Register(nameof(Item), typeof(ModelItem), typeof(WorkflowItemPresenter),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((WorkflowItemPresenter)d).Show()));

        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.Register(nameof(HintText), typeof(string), typeof(WorkflowItemPresenter),
                new PropertyMetadata(null, (d, e) => ((WorkflowItemPresenter)d).Show()));

        public WorkflowItemPresenter()
        {
            AllowDrop = true;
        }

        public ModelItem Item
        {
            get { return (ModelItem)GetValue(ItemProperty); }
            set { SetValue(ItemProperty, value); }
        }

        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            foreach (var format in e.Data.GetFormats())
            {
                if (e.Data.GetData(format) is Activity activity)
                {
                    Item = new ModelItem(activity);
                    e.Handled = true;
                    return;
                }
            }
            base.OnDrop(e);
        }

        private void Show()
        {
            Content = Item == null ? HintText : (Item.GetCurrentValue() as Activity)?.DisplayName ?? Item.ToString();
        }
    }
}
