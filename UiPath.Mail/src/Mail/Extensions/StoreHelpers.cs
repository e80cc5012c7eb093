/*
 * Extension helpers over the Outlook interop object model that find a store by display name, list
 * the display names of a session's stores, and fetch a store's default or archive folders.
 * Failures while reading a store or folder are logged with Trace.TraceError or swallowed, and the
 * helper returns null or skips that item; GetSessionStoreNames catches only COMException.
 * Temporary COM objects such as the session, the Stores collection and the inbox are released
 * inside the helpers, while any store or folder returned is left for the caller to release.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;

using Microsoft.Office.Interop.Outlook;

using UiPath.Mail.Outlook;

namespace UiPath.Mail.Extensions
{
    internal static class StoreHelpers
    {
        public static MAPIFolder GetDraftFolder(this Store store) => GetDefaultFolder(store, OlDefaultFolders.olFolderDrafts);

        public static MAPIFolder GetInboxFolder(this Store store) => GetDefaultFolder(store, OlDefaultFolders.olFolderInbox);

        public static MAPIFolder GetDeletedItemsFolder(this Store store) => GetDefaultFolder(store, OlDefaultFolders.olFolderDeletedItems);

        public static MAPIFolder GetCalendarFolder(this Store store) => GetDefaultFolder(store, OlDefaultFolders.olFolderCalendar);

        /// <summary>
        /// Scans the 1-based Stores collection and returns the first store whose DisplayName equals
        /// storeName by ordinal, case-sensitive comparison; returns null when none matches,
        /// including for a session with no stores.
        /// </summary>
        public static Store GetStore(this Application outlook, string storeName)
        {
            using (outlook.Session.DisposeWithReleaseComObject(out var nameSpace))
            using (nameSpace.Stores.DisposeWithReleaseComObject(out var stores))
                for (int i = 1; i <= stores.Count; i++)
                {
                    Store store = null;
                    try
                    {
                        store = stores[i];
                        if (store.DisplayName == storeName)
                            return store;
                        // Only the returned store may stay alive; every store that does not match
                        // or fails to be read is released.
                        Marshal.ReleaseComObject(store);
                    }
                    catch(System.Exception e)
                    {
                        // A store that throws while being read is skipped, and the scan continues
                        // with the next index.
                        Trace.TraceError(e.ToString());
                        MarshalHelper.ReleaseCom(store);
                    }
                }
            return null;
        }

        /// <summary>
        /// Finds the archive through an entry ID held as a MAPI property on the inbox rather than
        /// through a default-folder lookup.
        /// </summary>
        public static MAPIFolder GetArchiveFolder(this Store store, NameSpace nameSpace)
        {
            MAPIFolder inboxFolder = null;

            try
            {
                inboxFolder = store.GetInboxFolder();
                var val = inboxFolder.PropertyAccessor.GetProperty(PropTags.PR_IPM_ARCHIVE_ENTRYID);
                // Returns null when the property is not a byte array. The bytes become an
                // uppercase hex entry ID: BitConverter gives "0A-1B" for {0x0A, 0x1B}, and
                // removing the dashes leaves "0A1B", the string form GetFolderFromID takes.
                if (val is byte[] array)
                {
                    var archiveId = BitConverter.ToString(array).Replace("-", string.Empty);
                    return nameSpace.GetFolderFromID(archiveId);
                }
            }
            catch
            {
                // Any failure, such as the property being absent on the inbox, yields null instead
                // of an exception.
                return null;
            }
            finally
            {
                // Runs on every path, including the early return, so the inbox is handed to
                // ReleaseCom while the returned archive folder stays alive.
                MarshalHelper.ReleaseCom(inboxFolder);
            }

            return null;
        }

        /// <summary>
        /// Gets a built-in folder by type, trying a reflection call first and a dynamic call
        /// second; returns null if both fail.
        /// </summary>
        static MAPIFolder GetDefaultFolder(this Store store, OlDefaultFolders folderType)
        {
            MAPIFolder folder = null;
            try
            {
                // folder stays null if no GetDefaultFolder method is found, if Invoke throws, or
                // if the result is not a MAPIFolder, and each of these sends control to the
                // dynamic fallback.
                folder = store.GetType().GetMethod("GetDefaultFolder")?.Invoke(store, new object[] { folderType }) as MAPIFolder;
            }
            catch(System.Exception e)
            {
                Trace.TraceError(e.ToString());
            }

            if (folder == null)
            {
                //MarshalCastException can be triggered regardless of GetType().GetMethod("GetDefaultFolder") != null. Still use a try/catch and try dynamic invoke
                //https://stackoverflow.com/questions/26400500/error-marshalcomerror-while-invoke-outlook-namespace-getdefaultfolder-method
                try
                {
                    dynamic outlookFolder = store;
                    folder = outlookFolder.GetDefaultFolder(folderType);
                }
                catch(System.Exception e)
                {
                    Trace.TraceError(e.ToString());
                }
            }

            return folder;
        }

        /// <summary>
        /// Gets all stores names displayed in the current session
        /// <para>
        /// The <see cref="Session.Stores.Item"/> method throws a <see cref="COMException"/>
        /// when a store might is outside the session scope - for example,
        /// one that belongs to another profile,
        /// or one that isLink to a different profile.
        /// </para>
        /// </summary>
        public static IEnumerable<string> GetSessionStoreNames(Account account)
        {
            // Names are copied into a list before returning, so the session and Stores collection
            // can be released before the caller enumerates.
            var result = new List<string>();
            using (account.Session.DisposeWithReleaseComObject(out var nameSpace))
            using (nameSpace.Stores.DisposeWithReleaseComObject(out var stores))
            {
                for (int i = 1; i <= stores.Count; ++i)
                {
                    try
                    {
                        // Each store is released right after its name is read; a store that throws
                        // COMException is logged and left out, so the list can be shorter than
                        // stores.Count, while other exception types still propagate.
                        using (stores[i].DisposeWithReleaseComObject(out var store))
                            result.Add(store.DisplayName);
                    }
                    catch (COMException ce)
                    {
                        Trace.TraceError(ce.ToString());
                    }
                }
            }
            return result;
        }
    }
}
