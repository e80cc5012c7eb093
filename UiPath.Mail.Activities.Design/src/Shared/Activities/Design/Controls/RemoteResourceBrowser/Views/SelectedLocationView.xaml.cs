/*
 * List view code-behind that exposes the column header texts and forwards double clicks on its
 * items to the shared browser view model. It keeps the view model from DataContext only when it is
 * the concrete RemoteResourceBrowserViewModel type. A left-button double click on a location item
 * expands or opens it, and one on a breadcrumb item updates the breadcrumb; both calls are awaited
 * in async void handlers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels;
using System.Windows.Input;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Views
{
    /// <summary>
    /// Interaction logic for SelectedLocationView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SelectedLocationView : UserControl
    {
        public static readonly DependencyProperty NameHeaderProperty = DependencyProperty.Register(nameof(NameHeader), typeof(string), typeof(SelectedLocationView));
        public static readonly DependencyProperty DateModifiedHeaderProperty= DependencyProperty.Register(nameof(DateModifiedHeader), typeof(string), typeof(SelectedLocationView));

        RemoteResourceBrowserViewModel _viewModel;

        public string NameHeader
        {
            get => GetValue(NameHeaderProperty) as string;
            set => SetValue(NameHeaderProperty, value);
        }

        public string DateModifiedHeader
        {
            get => GetValue(DateModifiedHeaderProperty) as string;
            set => SetValue(DateModifiedHeaderProperty, value);
        }

        public SelectedLocationView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext of any other type leaves the previously kept view model in place, or
            // null if none was ever set.
            if (DataContext is RemoteResourceBrowserViewModel viewModel)
            {
                _viewModel = viewModel;
            }
        }

        private async void CurrentLocationListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only the left button acts; a right or middle double click is ignored. This handler
            // and the one below use _viewModel without a null check, so a concrete view model must
            // already be set.
            if (e.ChangedButton == MouseButton.Left)
            {
                await _viewModel.ExpandOrOpenSelectedLocation();
            }
        }

        private async void BreadcrumbListBoxItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                await _viewModel.UpdateBreadcrumbItems();
            }
        }
    }
}
