using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using Microsoft.Graph;
using System.Threading.Tasks;
using System.IO;
using Newtonsoft.Json.Linq;
using UiPath.MicrosoftOffice365.Activities.Properties;

namespace UiPath.MicrosoftOffice365.Activities.Extensions
{
    /// <summary>
    /// Graph drive helpers for a personal drive or a SharePoint site drive. A site drive always
    /// needs a site URL, and a drive name only has meaning together with one.
    /// </summary>
    public static class FilesExtensions
    {
        /// <summary>
        /// Retrieves all folder and file items from designated query search.
        /// </summary>
        /// <param name="graphClient">The Graph Service Client instance used to access Microsoft Graph API.</param>
        /// <param name="query">Optional query for files and folder search. If empty, return all files and folders.</param>
        /// <param name="driveName">The name of the drive comprising the object collection.</param>
        /// <param name="siteUrl">The absolute URL address of a SharePoint site.</param>
        public static async Task<List<DriveItem>> FindFilesAndFoldersAsync(
            this GraphServiceClient graphClient, 
            string query, 
            string driveName, 
            string siteUrl, 
            CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(siteUrl) && !string.IsNullOrEmpty(driveName))
            {
                throw new ArgumentNullException(Resources.FindFilesAndFoldersSiteURLDisplayName);
            }
            IDriveItemChildrenCollectionPage childrenCollection;
            IDriveSharedWithMeCollectionPage sharedWithMeCollection;
            IDriveSearchCollectionPage searchCollection;
            IEnumerable<DriveItem> results;

            // Personal user drive
            if (string.IsNullOrEmpty(siteUrl))
            {
                // Query search for personal drive
                if (!string.IsNullOrEmpty(query))
                {
                   searchCollection = await graphClient.Me.Drive.Search(query).Request().GetAsync(cancellationToken);
                   sharedWithMeCollection = await graphClient.Me.Drive.SharedWithMe().Request().GetAsync(cancellationToken);

                    // Search results are returned as is. Shared-with-me items are filtered on the
                    // client by a case-insensitive substring match on the remote item's name.
                    results = searchCollection.Concat(sharedWithMeCollection.Where(s =>
                        s.RemoteItem.Name.ToLower().Contains(query.ToLower())));
                    return results.ToList();
                }
                childrenCollection = await graphClient.Me.Drive.Root.Children.Request().GetAsync(cancellationToken);
                sharedWithMeCollection = await graphClient.Me.Drive.SharedWithMe().Request().GetAsync(cancellationToken);

                // Without a query, only the root's direct children are listed, not nested items,
                // together with everything shared with the user.
                results = childrenCollection.Concat(sharedWithMeCollection);
                return results.ToList();
            }

            siteUrl = siteUrl.TrimEnd('/');
            Regex regex = new Regex(@"\/\/(.*?)\/");

            // Site hostname
            string siteHostname = regex.Match(siteUrl).Groups[1].ToString();

            // Site path
            regex = new Regex(@"sites(.*?)$");
            string siteRelativePath = regex.Match(siteUrl).ToString();

            // The site containing the drive
            var site = await graphClient.Sites.GetByPath(siteRelativePath, siteHostname)
                .Request()
                .GetAsync(cancellationToken);

            Drive drive = null;

            // Use default root drive contained in site
            if (string.IsNullOrEmpty(driveName))
            {
                // With no drive name, the site's default document library is used.
                drive = await graphClient.Sites[site.Id].Drive.Request().GetAsync(cancellationToken);
            }
            else
            {
                var drivesCollection = await graphClient.Sites[site.Id].Drives.Request().GetAsync(cancellationToken);
                // The drive name must match exactly, including case. The first drive with that
                // name is used.
                drive = drivesCollection.FirstOrDefault(d => d.Name == driveName);
                if (drive is null)
                {
                    throw new Office365Exception(string.Format(Resources.DriveNameNotFoundExceptionMessage, driveName, siteUrl));
                }
            }

            // Query search
            if (!string.IsNullOrEmpty(query))
            {
                searchCollection = await graphClient.Drives[drive.Id].Search(query).Request().GetAsync(cancellationToken);
                sharedWithMeCollection = await graphClient.Drives[drive.Id].SharedWithMe().Request().GetAsync(cancellationToken);

                results = searchCollection.Concat(sharedWithMeCollection.Where(s =>
                    s.RemoteItem.Name.ToLower().Contains(query.ToLower())));
                return results.ToList();
            }

            childrenCollection = await graphClient.Drives[drive.Id].Root.Children.Request().GetAsync(cancellationToken);
            // Shared-with-me on a site drive can fail with a service error. An empty page is used
            // instead so the root listing is still returned. This applies only to the listing
            // without a query.
            try
            {
                sharedWithMeCollection = await graphClient.Drives[drive.Id].SharedWithMe().Request().GetAsync(cancellationToken);
            }
            catch (ServiceException)
            {
                sharedWithMeCollection = new DriveSharedWithMeCollectionPage();
            }
            results = childrenCollection.Concat(sharedWithMeCollection);
            return results.ToList();
        }

        /// <summary>
        /// Retrieves the file referenced by the given Id.
        /// </summary>
        /// <param name="graphClient">The Graph Service Client instance used to access Microsoft Graph API.</param>
        /// <param name="id">The file Id corresponding to the file to be retrieved.</param>
        /// <param name="siteUrl">The absolute URL address of a SharePoint site.</param>
        /// <param name="driveName">The name of the drive contained in the SharePoint site containing the file being accessed.</param>
        /// <returns>Returns a <see cref="DriveItem"/> instance corresponding to the requested file.</returns>
        public static async Task<DriveItem> GetItemAsync(
            this GraphServiceClient graphClient, 
            string id,
            string siteUrl, 
            string driveName, 
            CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(siteUrl) && !string.IsNullOrEmpty(driveName))
            {
                throw new ArgumentNullException(Resources.FindFilesAndFoldersSiteURLDisplayName);
            }

            // Default personal drive
            if (string.IsNullOrEmpty(siteUrl))
            {
                DriveItem driveItem;
                try
                {
                    driveItem = await graphClient.Me.Drive.Items[id].Request().GetAsync(cancellationToken);
                    return driveItem;
                }
                catch (ServiceException e) when(e.Error.Code == "itemNotFound")
                {
                    var sharedWithMeCollection = await graphClient.Me.Drive.SharedWithMe().Request().GetAsync(cancellationToken);
                    driveItem = sharedWithMeCollection.FirstOrDefault(s => s.RemoteItem.Id == id);
                    return driveItem;
                } 
            }

            siteUrl = siteUrl.TrimEnd('/');
            Regex regex = new Regex(@"\/\/(.*?)\/");

            // Site hostname
            string siteHostname = regex.Match(siteUrl).Groups[1].ToString();

            // Site path
            regex = new Regex(@"sites(.*?)$");
            string siteRelativePath = regex.Match(siteUrl).ToString();

            // The site containing the drive
            var site = await graphClient.Sites.GetByPath(siteRelativePath, siteHostname)
                .Request()
                .GetAsync(cancellationToken);

            Drive drive = null;

            // Use default root drive contained in site
            if (string.IsNullOrEmpty(driveName))
            {
                drive = await graphClient.Sites[site.Id].Drive.Request().GetAsync(cancellationToken);
            }
            else
            {
                var drivesCollection = await graphClient.Sites[site.Id].Drives.Request().GetAsync(cancellationToken);
                drive = drivesCollection.FirstOrDefault(d => d.Name == driveName);
                if (drive is null)
                {
                    throw new Office365Exception(string.Format(Resources.DriveNameNotFoundExceptionMessage, driveName, siteUrl));
                }
            }

            DriveItem item;
            try
            {
                item = await graphClient.Drives[drive.Id].Items[id].Request().GetAsync(cancellationToken);
            }
            catch (ServiceException e) when(e.Error.Code == "itemNotFound")
            {
                var sharedWithMeCollection = await graphClient.Drives[drive.Id].SharedWithMe().Request().GetAsync(cancellationToken);
                item = sharedWithMeCollection.FirstOrDefault(d => d.RemoteItem.Id == id);
            }

            return item;
        }

        /// <summary>
        /// Creates a folder as a child of the speicfied parent item in the drive.
        /// </summary>
        /// <param name="graphClient">The Graph Service Client instance used to access Microsoft Graph API.</param>
        /// <param name="folderName">The name of the folder to be created.</param>
        /// <param name="parent">The drive item representing the parent folder.</param>
        /// <returns>The <see cref="DriveItem"/> instance representing the newly created folder.</returns>
        public static async Task<DriveItem> CreateFolderAsync(
            this GraphServiceClient graphClient, 
            string folderName,
            DriveItem parent,
            CancellationToken cancellationToken)
        {

            DriveItem folderToCreate = new DriveItem
            {
                Folder = new Folder(),
                Name = folderName
            };

            // A null parent creates the folder at the personal drive root. Otherwise the folder is
            // created in the parent's own drive.
            DriveItem returnedFolder = parent is null ?
                await graphClient.Me.Drive.Root.Children.Request().AddAsync(folderToCreate, cancellationToken) :
                await graphClient.Drives[parent.ParentReference.DriveId].Items[parent.Id].Children.Request().AddAsync(folderToCreate, cancellationToken);
            
            return returnedFolder;
        }

        /// <summary>
        /// Deletes the specified item from the drive.
        /// </summary>
        /// <param name="graphClient">The <see cref="GraphServiceClient"/> instance used to access Microsoft Graph API.</param>
        /// <param name="driveItem">The file or folder <see cref="DriveItem"/> to be deleted.</param>
        public static async Task DeleteItemAsync(this GraphServiceClient graphClient, DriveItem driveItem, CancellationToken cancellationToken)
        {
            // The item is addressed through its parent's drive id, so ParentReference must be set.
            await graphClient.Drives[driveItem.ParentReference.DriveId].Items[driveItem.Id].Request().DeleteAsync(cancellationToken);
        }

        /// <summary>
        /// Copies the file to the specified destination.
        /// </summary>
        /// <param name="graphClient">The <see cref="GraphServiceClient"/> instance used to access Microsoft Graph API.</param>
        /// <param name="driveItem">The <see cref="DriveItem"/> instance corresponding to the file being accessed.</param>
        /// <param name="destinationItem">The <see cref="DriveItem"/> instance corresponding to the destination folder for the copied file.</param>
        /// <param name="newFileName">The name of the newly copied file</param>
        /// <returns>Returns the <see cref="DriveItem"/> reflecting the newly copied file.</returns>
        public static async Task<DriveItem> CopyItemAsync(
            this GraphServiceClient graphClient, 
            DriveItem driveItem, 
            DriveItem destinationItem, 
            string newFileName, 
            CancellationToken cancellationToken)
        {
            // Destination item must be a folder.
            if (destinationItem.Folder == null)
            {
                throw new Office365Exception(Resources.FilesExtensions_CopyItemAsync_CopyDestinationError);
            }

            // Documented error from MS Graph API: it's not possible to copy items into a shared folder.
            if (!(destinationItem.RemoteItem?.Shared is null))
            {
                throw new Office365Exception(Resources.FilesExtensions_CopyItemAsync_CopyToSharedDriveError);
            }


            // The source drive is taken from the item's own parent, or, for an item shared with
            // the user, from the remote item's parent.
            string parentDrive = driveItem.ParentReference?.DriveId ?? driveItem.RemoteItem?.ParentReference?.DriveId;

            if (parentDrive is null)
            {
                throw new Office365Exception(Resources.FilesExtensionsCopyItemAsyncImproperPermissionsForSharedFileError);
            }


            ItemReference destination = new ItemReference
            {
                Id = destinationItem.Id,
                DriveId = destinationItem.ParentReference.DriveId
            };

            var req = (DriveItemCopyRequest)graphClient.Drives[parentDrive].Items[driveItem.Id]
                .Copy(newFileName, destination).Request();
            // The copy request is sent through SendRequestAsync, so the HTTP method is set
            // explicitly to POST.
            req.Method = "POST";

            using (var response = await req.SendRequestAsync(req.RequestBody, cancellationToken, HttpCompletionOption.ResponseContentRead).ConfigureAwait(false))
            {
                // This throws on any non-success status. After it, the else branch is reached only
                // when the response has no Location header.
                response.EnsureSuccessStatusCode();

                // The copy runs asynchronously on the server. The Location header holds the
                // monitor URL that is polled for the result.
                if (response.IsSuccessStatusCode && response.Headers.TryGetValues("Location", out var values))
                {
                    var session = values.FirstOrDefault();
                    if (session is null)
                    {
                        throw new Office365Exception(Resources.FilesExtensionsCopyItemAsyncCopyFailed);
                    }
                    var id = await GetCompletedCopy(graphClient, session, cancellationToken);
                    if (id is null)
                    {
                        throw new Office365Exception(Resources.FilesExtensionsCopyItemAsyncCopyFailed);
                    }
                    // The copy is fetched from the destination folder's drive, using the id
                    // returned by the monitor.
                    return await graphClient.Drives[destinationItem.ParentReference.DriveId].Items[id].Request().GetAsync(cancellationToken);
                }
                else return null;
            }
        }

        /// <summary>
        /// Retrieves the event of a file being copied.
        /// </summary>
        /// <param name="graphClient">The <see cref="GraphServiceClient"/> instance used to access Microsoft Graph API.</param>
        /// <param name="monitorUrl">Exposed url for monitoring item running event of file</param>
        private static async Task<string> GetCompletedCopy(this GraphServiceClient graphClient, string monitorUrl, CancellationToken cancellationToken)
        {
            // Polls the copy monitor URL once per second until it reports a final status. It
            // returns null on cancellation, on a body that cannot be deserialized, or on a
            // "cancelled" status. A "failed" or "deleteFailed" status throws, and "completed"
            // returns the resourceId of the new item.
            while (!cancellationToken.IsCancellationRequested)
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, monitorUrl))
                using (var response = await graphClient.HttpProvider.SendAsync(request).ConfigureAwait(false))
                using (var responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    AsyncOperationStatus operationStatus = graphClient.HttpProvider.Serializer.DeserializeObject<AsyncOperationStatus>(responseStream);
                    object rawObject = null;

                    if (operationStatus is null)
                    {
                        break;
                    }
                    else
                    {
                        if (string.Equals(operationStatus.Status, "failed", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(operationStatus.Status, "deleteFailed", StringComparison.OrdinalIgnoreCase))
                        {
                            // The error message from the monitor's error object is appended to the
                            // failure text. When the error object is absent, only the resource
                            // text is used.
                            operationStatus.AdditionalData?.TryGetValue("error", out rawObject);

                            var errorMessage = ((JObject)rawObject)?["message"];
                            throw new Office365Exception(Resources.FilesExtensionsCopyItemAsyncCopyFailed + errorMessage);
                        }                            
                        else if (string.Equals(operationStatus.Status, "cancelled", StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }                            
                        else if (string.Equals(operationStatus.Status, "completed", StringComparison.OrdinalIgnoreCase))
                        {
                            // resourceId is the id of the copy in the destination drive. The
                            // caller uses it to fetch the full item.
                            operationStatus.AdditionalData?.TryGetValue("resourceId", out rawObject);
                            return rawObject?.ToString();
                        }                            
                    }

                    operationStatus = null;
                    rawObject = null;

                }

                // The one-second delay observes the token, so cancelling here throws
                // TaskCanceledException instead of returning null.
                await Task.Delay(1000, cancellationToken).ConfigureAwait(false);

            }
            return null;
        }

        /// <summary>
        /// Converts a <see cref="DriveItem"/> to its PDF counterpart.
        /// </summary>
        /// <param name="graphClient">The <see cref="GraphServiceClient"/> instance used to access Microsoft Graph API.</param>
        /// <param name="driveItem">The <see cref="DriveItem"/> instance corresponding to the file being converted.</param>
        /// <returns>Returns the <see cref="Stream"/> object corresponding to the PDF bytestring.</returns>
        public static async Task<Stream> ExportAsPdfAsync(
            this GraphServiceClient graphClient, 
            DriveItem driveItem, 
            CancellationToken cancellationToken)
        {
            // The format=pdf query option makes Graph convert the item on download instead of
            // returning its stored bytes.
            List<Option> options = new List<Option>{
                new QueryOption("format", "pdf")
            };
            return await graphClient.Drives[driveItem.ParentReference.DriveId].Items[driveItem.Id].Content.Request(options).GetAsync(cancellationToken,HttpCompletionOption.ResponseContentRead);
        }

        /// <summary>
        /// Uploads the file specified at the local file path to the OneDrive root folder or specified cloud folder.
        /// </summary>
        /// <param name="graphClient">The <see cref="GraphServiceClient"/> instance used to access Microsoft Graph API.</param>
        /// <param name="filePath">The full file path of the file being uploaded from the local system.</param>
        /// <param name="destination">The <see cref="DriveItem"/> representing the destination cloud folder. If null, the file is uploaded to the root of the OneDrive.</param>
        /// <param name="cloudFileName">The name of the file when uploaded to the cloud source.</param>
        /// <returns>Returns the <see cref="DriveItem"/> instance representing the uploaded file.</returns>
        public static async Task<DriveItem> UploadFileAsync(
            this GraphServiceClient graphClient, 
            string filePath, 
            DriveItem destination,
            string cloudFileName,
            CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(cloudFileName))
            {
                // With no cloud name given, the local file name is used unchanged.
                cloudFileName = Path.GetFileName(filePath);
            }
            else if (Path.GetExtension(filePath) != Path.GetExtension(cloudFileName))
            {
                // The local file's extension is forced onto the cloud name. For example, the name
                // "report.txt" with the local file "a.docx" becomes "report.docx".
                cloudFileName = Path.ChangeExtension(cloudFileName, Path.GetExtension(filePath));
            }

            // A null destination uploads to the personal drive root. Otherwise the upload goes
            // into the destination folder on that folder's own drive.
            IDriveItemRequestBuilder driveItemRequestBuilder = destination is null ?
                graphClient.Me.Drive.Root.ItemWithPath(cloudFileName) :
                graphClient.Drives[destination.ParentReference.DriveId].Items[destination.Id].ItemWithPath(cloudFileName);

            var uploadSession = await driveItemRequestBuilder.CreateUploadSession().Request().PostAsync(cancellationToken);
            // FileMode.Open throws if the local file does not exist. The upload session has
            // already been created by then.
            using (var stream = new FileStream(filePath, FileMode.Open))
            {
                // Each chunk is 5 * 320 KiB = 1,638,400 bytes, a multiple of the 320 KiB unit
                // Graph requires for upload session chunks. The read buffer below must be the same
                // size.
                var provider = new ChunkedUploadProvider(uploadSession, graphClient, stream, 5 * 320 * 1024);
                var chunkRequests = provider.GetUploadChunkRequests();

                var exceptions = new List<Exception>();
                var readBuffer = new byte[5 * 320 * 1024];

                try
                {
                    foreach (var request in chunkRequests)
                    {
                        // Chunks go out in order. Only the response to the final chunk carries the
                        // created item, so the loop returns as soon as one reports success. If
                        // none does, the method returns null.
                        var result = await provider.GetChunkRequestResponseAsync(request, readBuffer, exceptions);
                        if (result.UploadSucceeded)
                        {
                            return result.ItemResponse;
                        }
                    }
                }
                catch (ServiceException)
                {
                    // On a service failure, the item at the target path is deleted before the
                    // exception is rethrown. The rethrow keeps the original stack trace.
                    await driveItemRequestBuilder.Request().DeleteAsync(cancellationToken);
                    throw;
                }

                return null;
            }
        }


        /// <summary>
        /// Downloads the specified file on OneDrive to the local machine.
        /// </summary>
        /// <param name="graphClient">The <see cref="GraphServiceClient"/> instance used to access Microsoft Graph API.</param>
        /// <param name="file">The <see cref="DriveItem"/> representing the file being downloaded from the cloud.</param>
        /// <param name="localPath">The local path of the file when downloaded.</param>
        public static async Task DownloadFileAsync(
            this GraphServiceClient graphClient,
            DriveItem file,
            string localPath,
            CancellationToken cancellationToken)
        {
            long chunkSize = 4 * 1024 * 1024; // 4MB
            long offset = 0;            

            // Only items with a File facet can be downloaded. Folders and other items are rejected
            // here.
            if (file.File is null)
            {
                throw new FileNotFoundException(Resources.FileDoesNotExistErrorMessage);
            }

            // Size.Value throws InvalidOperationException if the item carries no size.
            long size = file.Size.Value;

            // Chunk count is size / 4 MiB, plus one when there is a remainder. For 10,485,760
            // bytes that is 2 full chunks plus a remainder of 2,097,152, so 3 chunks. An empty
            // file gives 0 chunks and leaves an empty local file.
            int numberOfChunks = Convert.ToInt32(size / chunkSize);
            int lastChunkSize = Convert.ToInt32(size % chunkSize);
            if (lastChunkSize > 0) {numberOfChunks += 1;}

            // A shared item's drive id lives under RemoteItem.ParentReference rather than under
            // its own ParentReference. When neither is present, the item cannot be addressed.
            string parentDrive = file.ParentReference?.DriveId ?? file.RemoteItem?.ParentReference?.DriveId;

            if (parentDrive is null)
            {
                throw new Office365Exception(Resources.FilesExtensionsCopyItemAsyncImproperPermissionsForSharedFileError);
            }

            try
            {
                using (FileStream fileStream = File.Create(localPath))
                {
                    for (int i = 0; i < numberOfChunks; i++)
                    {
                        // is last chunk
                        if (i == numberOfChunks - 1 && lastChunkSize != 0)
                        {
                            // The last chunk shrinks to the remainder so the Range end lands
                            // exactly on size - 1.
                            chunkSize = lastChunkSize;
                        }
                        List<Option> options = new List<Option>
                        {
                            new HeaderOption("Range", $"bytes={offset}-{offset + chunkSize - 1}")
                        };
                        var downloadReq = graphClient.Drives[parentDrive].Items[file.Id].Content.Request(options);

                        using (Stream responseStream = await downloadReq.GetAsync())
                        {
                            //Downloading segments of file 
                            byte[] bytesInStream = new byte[chunkSize];
                            int read;
                            do
                            {
                                // A single range response can arrive over several reads, so
                                // reading continues until the stream returns 0.
                                read = await responseStream.ReadAsync(bytesInStream, 0, bytesInStream.Length, cancellationToken);
                                if (read > 0)
                                    fileStream.Write(bytesInStream, 0, read);

                            } while (read > 0);
                        }
                        // The offset advances by the requested chunk size, not by the bytes read.
                        // This keeps the next Range contiguous with the previous one.
                        offset += chunkSize;
                    }
                }
            }
            catch(Exception)
            {
                // Any failure, including cancellation, removes the partially written file so no
                // truncated copy is left behind. The exception is then rethrown.
                if (File.Exists(localPath))
                    File.Delete(localPath);

                throw;
            }
        }

        /// <summary>
        /// Builds a Graph sharing token from a URL. The URL is encoded as UTF-8 and then base64,
        /// with padding trimmed, '/' replaced by '_' and '+' replaced by '-', and the result is
        /// prefixed with "u!".
        /// </summary>
        private static string UrlToSharingToken(string inputUrl)
        {
            var base64Url = Convert.ToBase64String(Encoding.UTF8.GetBytes(inputUrl));
            return $"u!{base64Url.TrimEnd('=').Replace('/', '_').Replace('+', '-')}";
        }
    }
}
