/*
 * Lets the designer pick a remote file or folder and write the chosen location into properties of
 * the bound workflow model item. A click on the open button first raises ResourceProviderRefresh,
 * then reads RemoteResourceProviderService and, if it is set, builds a fresh view model from the
 * folder mode, overlay message and filter and shows it in a modal browser window labelled from
 * this control's text properties. When the dialog confirms a location, its id, name, parent id and
 * path are wrapped as string in-arguments and stored in whichever ModelItem properties the four
 * property-name settings name. FileSelected then bubbles up. A flag keeps a click that arrives
 * while one is still being handled from opening a second window.
 */
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Services.Interfaces;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels.Interfaces;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Views
{
    /// <summary>
    /// Interaction logic for RemoteResourceBrowserControl.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class RemoteResourceBrowserControl : UserControl
    {
        /// <summary>
        /// Read once on each click, after ResourceProviderRefresh has been raised; when it is still
        /// null at that point, the click opens nothing and changes nothing.
        /// </summary>
        public static readonly DependencyProperty RemoteResourceProviderServiceProperty = DependencyProperty.Register(
            nameof(RemoteResourceProviderService), 
            typeof(IRemoteResourceProviderService), 
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register(
            nameof(ReadOnly),
            typeof(bool),
            typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// Passed both to the view model constructor and to the window, so the two agree on whether
        /// folders or files are being picked.
        /// </summary>
        public static readonly DependencyProperty IsFolderModeEnabledProperty = DependencyProperty.Register(
            nameof(IsFolderModeEnabled),
            typeof(bool),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty ModelItemProperty = DependencyProperty.Register(
            nameof(ModelItem),
            typeof(ModelItem),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty ExpressionProperty = DependencyProperty.Register(
            nameof(Expression),
            typeof(ModelItem),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty LocationNameExpressionProperty = DependencyProperty.Register(
            nameof(LocationNameExpression),
            typeof(ModelItem),
            typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// Copied into the two hint-text boxes only on the first Loaded, so a value changed after
        /// the control has loaded does not reach them.
        /// </summary>
        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(
            nameof(HintText),
            typeof(string),
            typeof(RemoteResourceBrowserControl),
            new PropertyMetadata("Text must be quoted"));

        /// <summary>
        /// Name of the ModelItem property that receives the chosen location's Name. When it is
        /// null, that value is not written. The three other property-name settings below work the
        /// same way for Id, ParentId and Path.
        /// </summary>
        public static readonly DependencyProperty SelectedLocationFriendlyNamePropertyNameProperty = DependencyProperty.Register(
            nameof(SelectedLocationFriendlyNamePropertyName),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// Despite the friendly-name wording, the property named here receives the location's Path,
        /// not a name.
        /// </summary>
        public static readonly DependencyProperty SelectedLocationParentFriendlyNamePropertyNameProperty = DependencyProperty.Register(
            nameof(SelectedLocationParentFriendlyNamePropertyName),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty SelectedLocationIdPropertyNameProperty = DependencyProperty.Register(
            nameof(SelectedLocationIdPropertyName),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty SelectedLocationParentIdPropertyNameProperty = DependencyProperty.Register(
            nameof(SelectedLocationParentIdPropertyName),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// Handed unchanged to the view model constructor on every open.
        /// </summary>
        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register(
            nameof(Filter),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty LoadingOverlayMessageProperty = DependencyProperty.Register(
            nameof(LoadingOverlayMessage),
            typeof(LoadingOverlayMessage),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty OpenRemoteDriveButtonToolTipProperty = DependencyProperty.Register(
            nameof(OpenRemoteDriveButtonToolTip),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty IsOpenRemoteDriveButtonEnabledProperty = DependencyProperty.Register(
            nameof(IsOpenRemoteDriveButtonEnabled),
            typeof(bool),
            typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// Bubbles only after a confirmed choice, once all the named ModelItem properties have been
        /// written.
        /// </summary>
        public static readonly RoutedEvent FileSelectedEvent =
            EventManager.RegisterRoutedEvent(nameof(FileSelected), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// Raised at the start of every accepted click, before the provider is read. It fires even
        /// when the provider turns out to be null or the dialog is then cancelled.
        /// </summary>
        public static readonly RoutedEvent ResourceProviderRefreshEvent =
            EventManager.RegisterRoutedEvent(nameof(ResourceProviderRefresh), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RemoteResourceBrowserControl));

        /// <summary>
        /// This text property and the five below are copied onto a new window on each open, so a
        /// change takes effect at the next open.
        /// </summary>
        public static readonly DependencyProperty WindowTitleProperty = DependencyProperty.Register(
            nameof(WindowTitle),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty NameHeaderProperty = DependencyProperty.Register(
            nameof(NameHeader),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty DateModifiedHeaderProperty = DependencyProperty.Register(
            nameof(DateModifiedHeader),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty FileNameLabelProperty = DependencyProperty.Register(
            nameof(FileNameLabel),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty OpenButtonContentProperty = DependencyProperty.Register(
            nameof(OpenButtonContent),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public static readonly DependencyProperty CancelButtonContentProperty = DependencyProperty.Register(
            nameof(CancelButtonContent),
            typeof(string),
            typeof(RemoteResourceBrowserControl));

        public string WindowTitle
        {
            get => GetValue(WindowTitleProperty) as string;
            set => SetValue(WindowTitleProperty, value);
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

        public IRemoteResourceProviderService RemoteResourceProviderService
        {
            get => GetValue(RemoteResourceProviderServiceProperty) as IRemoteResourceProviderService;
            set => SetValue(RemoteResourceProviderServiceProperty, value);
        }

        public bool ReadOnly
        {
            get => (bool)GetValue(ReadOnlyProperty);
            set => SetValue(ReadOnlyProperty, value);
        }

        public string SelectedLocationFriendlyNamePropertyName
        {
            get => GetValue(SelectedLocationFriendlyNamePropertyNameProperty) as string;
            set => SetValue(SelectedLocationFriendlyNamePropertyNameProperty, value);
        }

        public string SelectedLocationParentFriendlyNamePropertyName
        {
            get => GetValue(SelectedLocationParentFriendlyNamePropertyNameProperty) as string;
            set => SetValue(SelectedLocationParentFriendlyNamePropertyNameProperty, value);
        }

        public bool IsFolderModeEnabled
        {
            get => (bool)GetValue(IsFolderModeEnabledProperty);
            set => SetValue(IsFolderModeEnabledProperty, value);
        }

        public ModelItem ModelItem
        {
            get => GetValue(ModelItemProperty) as ModelItem;
            set => SetValue(ModelItemProperty, value);
        }

        public ModelItem Expression
        {
            get => GetValue(ExpressionProperty) as ModelItem;
            set => SetValue(ExpressionProperty, value);
        }

        public ModelItem LocationNameExpression
        {
            get => GetValue(LocationNameExpressionProperty) as ModelItem;
            set => SetValue(LocationNameExpressionProperty, value);
        }

        public string HintText
        {
            get => GetValue(HintTextProperty) as string;
            set => SetValue(HintTextProperty, value);
        }

        public string SelectedLocationIdPropertyName
        {
            get => GetValue(SelectedLocationIdPropertyNameProperty) as string;
            set => SetValue(SelectedLocationIdPropertyNameProperty, value);
        }

        public string SelectedLocationParentIdPropertyName
        {
            get => GetValue(SelectedLocationParentIdPropertyNameProperty) as string;
            set => SetValue(SelectedLocationParentIdPropertyNameProperty, value);
        }

        public string Filter
        {
            get => GetValue(FilterProperty) as string;
            set => SetValue(FilterProperty, value);
        }

        public LoadingOverlayMessage LoadingOverlayMessage
        {
            get => GetValue(LoadingOverlayMessageProperty) as LoadingOverlayMessage;
            set => SetValue(LoadingOverlayMessageProperty, value);
        }

        public string OpenRemoteDriveButtonToolTip
        {
            get => GetValue(OpenRemoteDriveButtonToolTipProperty) as string;
            set => SetValue(OpenRemoteDriveButtonToolTipProperty, value);
        }

        public bool IsOpenRemoteDriveButtonEnabled
        {
            get => (bool)GetValue(IsOpenRemoteDriveButtonEnabledProperty);
            set => SetValue(IsOpenRemoteDriveButtonEnabledProperty, value);
        }

        public event RoutedEventHandler FileSelected
        {
            add => AddHandler(FileSelectedEvent, value);
            remove => RemoveHandler(FileSelectedEvent, value);
        }

        public event RoutedEventHandler ResourceProviderRefresh
        {
            add => AddHandler(ResourceProviderRefreshEvent, value);
            remove => RemoveHandler(ResourceProviderRefreshEvent, value);
        }

        /// <summary>
        /// Plain CLR property with no change notification, so bindings see only the value set in
        /// the constructor.
        /// </summary>
        public SolidColorBrush IconNormalGray { get; set; }

        public RemoteResourceBrowserControl()
        { 
            // Falls back to DarkGray when there is no current Application, the resource is
            // missing, or the resource is not a SolidColorBrush.
            IconNormalGray = Application.Current?.TryFindResource("IconNormalGray") as SolidColorBrush ?? Brushes.DarkGray;

            // Subscribed before InitializeComponent, so the handlers are in place however the XAML
            // is loaded.
            Loaded += RemoteResourceBrowserControl_Loaded;
            Unloaded += RemoteResourceBrowserControl_Unloaded;
            InitializeComponent();
        }

        private void RemoteResourceBrowserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Done on Loaded rather than in the constructor because property values set by the
            // parent's XAML are applied after the constructor returns.
            EditableSelectedLocationTextBox.HintText = HintText;
            ReadOnlySelectedLocationNameExpressionTextBox.HintText = HintText;

            // Handle loaded event only once
            Loaded -= RemoteResourceBrowserControl_Loaded;
        }
        /// <summary>
        /// Only detaches itself; because Loaded also detached on first use, a later reload runs
        /// neither handler again.
        /// </summary>
        private void RemoteResourceBrowserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= RemoteResourceBrowserControl_Unloaded;
        }

        /// <summary>
        /// True for the whole click handling, modal dialog included; a click seen while it is true
        /// returns at once.
        /// </summary>
        private bool _browserOpening;
        private void OpenRemoteDriveButton_Clicked(object sender, RoutedEventArgs e)
        {
            if (_browserOpening)
            {
                return;
            }

            _browserOpening = true;
            try
            {
                // Raised before the provider check, so a value handlers assign to
                // RemoteResourceProviderService during this event is the one used below.
                RaiseResourceProviderRefreshEvent();

                if (RemoteResourceProviderService != null)
                {
                    // A new view model per open, so no browsing state carries over from a previous
                    // dialog.
                    var viewModel = new RemoteResourceBrowserViewModel(RemoteResourceProviderService, IsFolderModeEnabled,LoadingOverlayMessage, Filter);

                    var window = new RemoteResourceBrowserWindow
                    {
                        DataContext = viewModel,
                        Title = WindowTitle,
                        IsFolderModeEnabled = IsFolderModeEnabled,
                        NameHeader = NameHeader,
                        DateModifiedHeader = DateModifiedHeader,
                        FileNameLabel = FileNameLabel,
                        OpenButtonContent = OpenButtonContent,
                        CancelButtonContent = CancelButtonContent
                    };

                    // Blocks until the window closes; the window sets its DialogResult from the
                    // view model's completion, so true means a successful completion.
                    var dialogResult = window.ShowDialog();

                    // A false or null result, or a missing location, skips every write and the
                    // FileSelected event.
                    if (dialogResult.HasValue && dialogResult.Value && window.OpenedLocation != null)
                    {
                        if (SelectedLocationIdPropertyName != null)
                        {
                            // ModelItem is dereferenced without a check here, so it must be set
                            // whenever any property name is set. The ?. skips the write when the
                            // indexer yields null. Each value is a new InArgument<string> holding
                            // the literal string.
                            ModelItem.Properties[SelectedLocationIdPropertyName]?.SetValue(new InArgument<string>(window.OpenedLocation.Id));
                        }

                        if (SelectedLocationFriendlyNamePropertyName != null)
                        {
                            ModelItem.Properties[SelectedLocationFriendlyNamePropertyName]?.SetValue(new InArgument<string>(window.OpenedLocation.Name));
                        }

                        if (SelectedLocationParentIdPropertyName != null)
                        {
                            ModelItem.Properties[SelectedLocationParentIdPropertyName]?.SetValue(new InArgument<string>(window.OpenedLocation.ParentId));
                        }

                        if (SelectedLocationParentFriendlyNamePropertyName != null)
                        {
                            // Path goes into the parent friendly-name property.
                            ModelItem.Properties[SelectedLocationParentFriendlyNamePropertyName]?.SetValue(new InArgument<string>(window.OpenedLocation.Path));
                        }

                        // Raised last, so handlers see the ModelItem already updated.
                        RaiseEvent(new RoutedEventArgs(FileSelectedEvent));
                    }
                }
            }
            finally
            {
                // Reset in finally so a failure anywhere above cannot leave further clicks
                // blocked.
                _browserOpening = false;
            }
        }

        private void RaiseResourceProviderRefreshEvent()
        {
            var newEventArgs = new RoutedEventArgs(ResourceProviderRefreshEvent);
            RaiseEvent(newEventArgs);
        }
    }
}
