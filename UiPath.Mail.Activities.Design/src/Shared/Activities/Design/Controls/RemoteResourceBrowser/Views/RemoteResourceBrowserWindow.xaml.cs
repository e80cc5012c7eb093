/*
 * Modal window that hosts the browser view model and turns its completion into the dialog result.
 * The view model arrives through DataContext: the first value implementing the view-model
 * interface is kept, shared with the embedded location view, and wired to Escape handling and to
 * its Completed event. Later DataContext changes are ignored. Once the content has rendered, the
 * view model's Loaded is called. On completion the window records success as DialogResult, fetches
 * the selected location if successful, and closes. Closing unhooks both handlers.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels.Interfaces;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models;
using System.Diagnostics.CodeAnalysis;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Views
{
    /// <summary>
    /// Interaction logic for RemoteResourceBrowserWindow.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class RemoteResourceBrowserWindow : Window
    {
        public static readonly DependencyProperty IsFolderModeEnabledProperty = DependencyProperty.Register(nameof(IsFolderModeEnabled), typeof(bool), typeof(RemoteResourceBrowserWindow));
        public static readonly DependencyProperty NameHeaderProperty = DependencyProperty.Register(nameof(NameHeader), typeof(string), typeof(RemoteResourceBrowserWindow));
        public static readonly DependencyProperty DateModifiedHeaderProperty = DependencyProperty.Register(nameof(DateModifiedHeader), typeof(string), typeof(RemoteResourceBrowserWindow));
        public static readonly DependencyProperty FileNameLabelProperty = DependencyProperty.Register(nameof(FileNameLabel), typeof(string), typeof(RemoteResourceBrowserWindow));
        public static readonly DependencyProperty OpenButtonContentProperty = DependencyProperty.Register(nameof(OpenButtonContent), typeof(string), typeof(RemoteResourceBrowserWindow));
        public static readonly DependencyProperty CancelButtonContentProperty = DependencyProperty.Register(nameof(CancelButtonContent), typeof(string), typeof(RemoteResourceBrowserWindow));
        
        /// <summary>
        /// Must be set by a view-model DataContext before the window renders or closes, because
        /// both overrides use it without a null check.
        /// </summary>
        IRemoteResourceBrowserViewModel _viewModel;

        public bool IsFolderModeEnabled
        {
            get => (bool)GetValue(IsFolderModeEnabledProperty);
            set => SetValue(IsFolderModeEnabledProperty, value);
        }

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

        public string FileNameLabel
        {
            get => GetValue(FileNameLabelProperty) as string;
            set => SetValue(FileNameLabelProperty, value);
        }

        public string OpenButtonContent
        {
            get => GetValue(OpenButtonContentProperty) as string;
            set => SetValue(OpenButtonContentProperty, value);
        }

        public string CancelButtonContent
        {
            get => GetValue(CancelButtonContentProperty) as string;
            set => SetValue(CancelButtonContentProperty, value);
        }

        /// <summary>
        /// Set only on a successful completion; stays null after a cancel, which the control checks
        /// before writing anything.
        /// </summary>
        public RemoteLocation OpenedLocation { get; set; }

        public RemoteResourceBrowserWindow()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext that is not the view-model interface is ignored, and the handler stays
            // attached for the next change.
            if (!(DataContext is IRemoteResourceBrowserViewModel viewModel))
            {
                return;
            }

            // Detached so that only the first view model is captured.
            DataContextChanged -= OnDataContextChanged;
            _viewModel = viewModel;
            DataContext = viewModel;
            // The embedded view keeps this only if it is the concrete
            // RemoteResourceBrowserViewModel type.
            selectedLocationView.DataContext = viewModel;

            //press esc to close the window
            KeyUp += RemoteResourceBrowserWindow_KeyUp;

            viewModel.Completed += ViewModelCompleted;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            _viewModel.Completed -= ViewModelCompleted;
            KeyUp -= RemoteResourceBrowserWindow_KeyUp;
            base.OnClosing(e);
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // Called after the first render, so the window is already visible when the view model
            // starts loading.
            _viewModel.Loaded();
        }

        private void RemoteResourceBrowserWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape goes to the view model's Cancel instead of closing the window here.
                _viewModel.Cancel();
            }
        }

        private void ViewModelCompleted(object sender, CompletedEventArgs ev)
        {
            // The ShowDialog return value that the control tests; a location is read only when it
            // is true.
            DialogResult = ev.IsSuccessful;
            if (ev.IsSuccessful)
            {
                OpenedLocation = _viewModel.GetSelectedFile();
            }

            Close();
        }

        /// <summary>
        /// Async void handler: the selection change is forwarded and awaited, but callers do not
        /// wait for it.
        /// </summary>
        private async void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            await _viewModel.OnSelectedRootItemChanged();
        }

        private async void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            await _viewModel.OnFileFilterSelectionChanged();
        }
    }
}
