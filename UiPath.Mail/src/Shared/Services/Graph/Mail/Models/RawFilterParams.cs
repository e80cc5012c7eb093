namespace UiPath.Shared.Services.Graph.Mail.Models
{
    /// <summary>
    /// A caller's own Graph mail query plus the common options, read either as a $filter or, with
    /// UseSearchApi, as a $search query.
    /// </summary>
    internal class RawFilterParams
    {
        public bool UseSearchApi { get; set; }
        public string Query { get; set; }
        public RawFilterOptions Options { get; set; } = new RawFilterOptions();
    }

    internal class RawFilterOptions
    {
        public bool OnlyUnread { get; set; }
        public bool WithAttachmentsOnly { get; set; }
        /// <summary>
        /// A ready query part in the chosen API's syntax, e.g. "importance eq 'high'".
        /// </summary>
        public string Importance { get; set; }
    }
}
