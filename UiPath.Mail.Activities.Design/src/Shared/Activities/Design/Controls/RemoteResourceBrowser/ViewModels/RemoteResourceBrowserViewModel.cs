/*
 * Drives a dialog that browses remote folders and files: it loads root locations once at
 * construction, then reloads the current folder's items whenever the user picks a root, opens a
 * folder, clicks a breadcrumb or changes the file filter. Every reload cancels the previous one
 * through a shared CancellationTokenSource and replaces it, so only the latest request can fill
 * CurrentLocationItems. BreadcrumbItems holds the path from the root to the folder being shown,
 * and CurrentLocation decides whether Open is enabled. The dialog ends by raising Completed, with
 * true from Open or false from Cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Helpers;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Services.Interfaces;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels.Interfaces;
using UiPath.Shared.Activities.Design.ViewModels;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels
{
    public class RemoteResourceBrowserViewModel : BaseViewModel, IRemoteResourceBrowserViewModel
    {
        private readonly IRemoteResourceProviderService _remoteResourceProviderService;

        private RemoteLocation _selectedRootLocation;
        private RemoteLocation _selectedFile;
        private RemoteLocation _selectedCrumb;
        private RemoteLocation _currentLocation;
        private Filter _selectedFilter;
        /// <summary>
        /// Replaced on every navigation; only results fetched with the newest source's token are
        /// kept.
        /// </summary>
        private CancellationTokenSource _rootSelectionTokenSource;

        /// <summary>
        /// Set by Loaded; until then, filter changes reload nothing and GetSelectedFile returns
        /// null.
        /// </summary>
        private bool _isLoaded;
        private bool _isLoadingRemoteLocationItems;
        private bool _isOpenEnabled;
        private string _overlayMessage;

        private readonly bool _isFolderModeEnabled;
        private readonly string _loadingMessage;
        private readonly string _noResultsFoundMessage;

        /// <summary>
        /// In folder mode there are no filters and folders can be chosen. Otherwise the filter
        /// string is parsed into entries, or a single catch-all entry is used when no string is
        /// given.
        /// </summary>
        public RemoteResourceBrowserViewModel(IRemoteResourceProviderService remoteResourceProviderService, bool isfolderModeEnabled = false, LoadingOverlayMessage loadingOverlayMessage = null, string filter = null)
        {
            _remoteResourceProviderService = remoteResourceProviderService;

            _loadingMessage = loadingOverlayMessage?.Loading ?? "Loading ...";
            _noResultsFoundMessage = loadingOverlayMessage?.NoResultsFound ?? "No results found.";

            RootLocations = new ObservableCollection<RemoteLocation>();
            BreadcrumbItems = new ObservableCollection<RemoteLocation>();
            CurrentLocationItems = new ObservableCollection<RemoteLocation>();

            _isFolderModeEnabled = isfolderModeEnabled;

            if (_isFolderModeEnabled)
            {
                FilterEntries = new ObservableCollection<Filter>();
            }
            else
            {
                // For example, "Text|*.txt>All" gives two entries: Text with value *.txt, and All
                // with value All.
                var fileFilters = filter != null ? FilterHelper.GetFiltersList(filter) : new List<Filter> { new Filter("All files", "*.*") };
                FilterEntries = new ObservableCollection<Filter>(fileFilters);
            }

            OpenCommand = new Command(OpenFile);
            CancelCommand = new Command(Cancel);

            _rootSelectionTokenSource = new CancellationTokenSource();

            // Root loading starts without being awaited, so the constructor returns before
            // RootLocations is filled. A failed or empty load is shown in the overlay.
            _ = InitializeRootLocations().ConfigureAwait(false);
        }

        public event EventHandler<CompletedEventArgs> Completed;

        public ObservableCollection<RemoteLocation> RootLocations { get; }
        public ObservableCollection<RemoteLocation> BreadcrumbItems { get; }
        public ObservableCollection<RemoteLocation> CurrentLocationItems { get; }

        public ObservableCollection<Filter> FilterEntries { get; }

        public RemoteLocation SelectedRootLocation
        {
            get => _selectedRootLocation;
            set => SetIfChanged(ref _selectedRootLocation, value);
        }

        public RemoteLocation SelectedFile
        {
            get => _selectedFile;
            set => SetIfChanged(ref _selectedFile, value);
        }

        public RemoteLocation SelectedCrumb
        {
            get => _selectedCrumb;
            set => SetIfChanged(ref _selectedCrumb, value);
        }

        /// <summary>
        /// The change hook runs only when SetIfChanged reports that the value actually differs.
        /// </summary>
        public RemoteLocation CurrentLocation
        {
            get => _currentLocation;
            set
            {
                if (SetIfChanged(ref _currentLocation, value))
                {
                    OnCurrentLocationChanged();
                }
            }
        }

        public Filter SelectedFilter
        {
            get => _selectedFilter;
            set => SetIfChanged(ref _selectedFilter, value);
        }

        public bool IsOpenEnabled
        {
            get => _isOpenEnabled;
            set => SetIfChanged(ref _isOpenEnabled, value);
        }

        /// <summary>
        /// True keeps the overlay visible with OverlayMessage as its text; it also stays true after
        /// an empty result or a failed root load.
        /// </summary>
        public bool IsLoadingRemoteLocationItems
        {
            get => _isLoadingRemoteLocationItems;
            set => SetIfChanged(ref _isLoadingRemoteLocationItems, value);
        }

        public string OverlayMessage
        {
            get => _overlayMessage;
            set => SetIfChanged(ref _overlayMessage, value);
        }

        public ICommand OpenCommand { get; }
        public ICommand CancelCommand { get; }

        public void Loaded() => _isLoaded = true;

        public void Cancel() => Complete(false);

        /// <summary>
        /// Goes back to the selected breadcrumb: it drops the crumbs after that one and loads its
        /// items.
        /// </summary>
        public async Task UpdateBreadcrumbItems()
        {
            try
            {
                // Cancels any load still running before starting this one; a resulting
                // OperationCanceledException that reaches this method is swallowed below.
                _rootSelectionTokenSource.Cancel();
                _rootSelectionTokenSource = new CancellationTokenSource();

                // IndexOf gives -1 when the crumb is not in the list, and then every crumb that
                // has a parent is removed.
                var parentIndex = BreadcrumbItems.IndexOf(_selectedCrumb);

                // Walks from the end so RemoveAt does not shift indices still to visit, and crumbs
                // without a parent are kept. With crumbs [Root, X, Y] and X selected, only Y is
                // removed.
                for (var index = BreadcrumbItems.Count - 1; index > parentIndex; index--)
                {
                    if (BreadcrumbItems[index].HasParent)
                    {
                        BreadcrumbItems.RemoveAt(index);
                    }
                }

                CurrentLocationItems.Clear();
                // Setting CurrentLocation re-evaluates whether Open is enabled for this crumb.
                CurrentLocation = _selectedCrumb;

                var cancellationToken = _rootSelectionTokenSource.Token;
                await GetCurrentLocationItems(_selectedCrumb?.Id, _selectedCrumb?.DriveId, _selectedFilter?.Value, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Acts on CurrentLocation: a folder is entered and its items loaded, while a file is
        /// opened.
        /// </summary>
        public async Task ExpandOrOpenSelectedLocation()
        {
            try
            {
                _rootSelectionTokenSource.Cancel();
                _rootSelectionTokenSource = new CancellationTokenSource();

                if (_currentLocation is null)
                {
                    return;
                }

                if (_currentLocation.IsFolder)
                {
                    // Held in a local so the crumb, the selection and the request all use the same
                    // item, even if CurrentLocation changes during these steps.
                    var location = _currentLocation;

                    CurrentLocationItems.Clear();
                    BreadcrumbItems.Add(location);
                    SelectedCrumb = location;

                    var cancellationToken = _rootSelectionTokenSource.Token;
                    await GetCurrentLocationItems(location?.Id, location?.DriveId, _selectedFilter?.Value, cancellationToken);
                }
                else
                {
                    // OpenFile completes the dialog only if IsOpenEnabled is already true.
                    SelectedFile = _currentLocation;
                    OpenFile();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Restarts navigation at the selected root. The SelectedRootLocation setter does not call
        /// this method, so setting a root loads nothing by itself.
        /// </summary>
        public async Task OnSelectedRootItemChanged()
        {
            try
            {
                _rootSelectionTokenSource.Cancel();
                _rootSelectionTokenSource = new CancellationTokenSource();

                BreadcrumbItems.Clear();
                CurrentLocationItems.Clear();
                BreadcrumbItems.Add(_selectedRootLocation);
                CurrentLocation = _selectedRootLocation;
                SelectedCrumb = _selectedRootLocation;

                var cancellationToken = _rootSelectionTokenSource.Token;
                await GetCurrentLocationItems(_selectedRootLocation?.Id, _selectedRootLocation?.DriveId, _selectedFilter?.Value, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public async Task OnFileFilterSelectionChanged()
        {
            try
            {
                // Before Loaded, a filter change only updates SelectedFilter; afterwards the
                // selected crumb's folder is reloaded with the new filter value.
                if (_isLoaded)
                {
                    _rootSelectionTokenSource.Cancel();
                    _rootSelectionTokenSource = new CancellationTokenSource();

                    CurrentLocationItems.Clear();

                    var cancellationToken = _rootSelectionTokenSource.Token;
                    await GetCurrentLocationItems(_selectedCrumb?.Id, _selectedCrumb?.DriveId, _selectedFilter?.Value, cancellationToken);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public RemoteLocation GetSelectedFile()
        {
            if (_isLoaded && _isOpenEnabled)
            {
                // An item with a parent gets the breadcrumb path as a prefix: crumbs Root and Docs
                // with file a.txt give "Root>Docs>a.txt". An item without a parent keeps just its
                // name.
                SelectedFile.Path = SelectedFile.HasParent ? BreadcrumbPathHelper.GetBreadcrumbsPath(BreadcrumbItems) + SelectedFile.Name : SelectedFile.Name;
                return SelectedFile;
            }

            return null;
        }

        private async Task InitializeRootLocations()
        {
            IEnumerable<RemoteLocation> remoteLocationItems;
            try
            {
                remoteLocationItems = await _remoteResourceProviderService.GetDefaultRootLocations();
            }
            catch (Exception e)
            {
                // Any exception from the provider becomes the overlay text and leaves
                // RootLocations empty.
                OverlayMessage = e.Message;
                IsLoadingRemoteLocationItems = true;
                return;
            }

            // With no root locations the overlay stays up and shows the "no results" text.
            if (remoteLocationItems.IsNullOrEmpty())
            {
                OverlayMessage = _noResultsFoundMessage;
                IsLoadingRemoteLocationItems = true;
                return;
            }

            foreach (var item in remoteLocationItems)
            {
                RootLocations.Add(item);
            }

            // Selects the first root, and in file mode the first filter, so the dialog opens with
            // defaults; no items are loaded here.
            SelectedRootLocation = RootLocations[0];

            if (!_isFolderModeEnabled && FilterEntries.Count > 0)
            {
                SelectedFilter = FilterEntries[0];
            }

            // The overlay stays up with the loading text until a later item load hides it.
            OverlayMessage = _loadingMessage;

            IsLoadingRemoteLocationItems = true;
        }

        /// <summary>
        /// Shared loader: it shows the loading overlay, fetches one folder's items, and hides the
        /// overlay only when items arrive. The filter value is null in folder mode, because no
        /// filter is ever selected there.
        /// </summary>
        private async Task GetCurrentLocationItems(string currentLocationId, string driveId = null, string filter = null, CancellationToken cancellationToken = default)
        {
            OverlayMessage = _loadingMessage;

            IsLoadingRemoteLocationItems = true;

            var remoteLocationItems = await _remoteResourceProviderService.GetRemoteLocationItems(currentLocationId, driveId, filter, cancellationToken: cancellationToken);

            // A cancelled request returns without adding items or touching the overlay, so a newer
            // request owns the list.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // An empty result leaves the overlay visible with the no-results text.
            if (remoteLocationItems.IsNullOrEmpty())
            {
                // In folder mode, an empty result also clears the selection and disables Open.
                if (_isFolderModeEnabled)
                {
                    IsOpenEnabled = false;
                    SelectedFile = null;
                }

                OverlayMessage = _noResultsFoundMessage;

                return;
            }

            foreach (var item in remoteLocationItems)
            {
                CurrentLocationItems.Add(item);
            }

            IsLoadingRemoteLocationItems = false;
        }

        /// <summary>
        /// Files always become the selection; folders do so only in folder mode. A null location
        /// leaves Open and the selection as they were.
        /// </summary>
        private void OnCurrentLocationChanged()
        {
            if (_currentLocation != null)
            {
                if (!_currentLocation.IsFolder || _isFolderModeEnabled)
                {
                    SelectedFile = _currentLocation;
                    IsOpenEnabled = true;
                }
                else
                {
                    IsOpenEnabled = false;
                }
            }
        }

        private void Complete(bool result)
        {
            Completed?.Invoke(this, new CompletedEventArgs(result));
        }

        /// <summary>
        /// Raises Completed with true only when Open is enabled; otherwise the call does nothing.
        /// </summary>
        private void OpenFile()
        {
            if (_isOpenEnabled)
            {
                Complete(true);
            }
        }

        /// <summary>
        /// Disposes the token source held at that moment.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _rootSelectionTokenSource.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
