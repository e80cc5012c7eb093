namespace UiPath.Mail
{
    /// <summary>
    /// IMAP search options: flag filters, the fields the search text is looked for in, and the
    /// number of newest matches to return (null for all).
    /// </summary>
    public class SearchSettings
    {
        public bool OnlyUnreadMessages { get; set; }
        public bool Seen { get; set; }
        public bool Answered { get; set; }
        public bool NotAnswered { get; set; }
        public bool Flagged { get; set; }
        public bool NotFlagged { get; set; }
        public bool Recent { get; set; }
        public bool NotRecent { get; set; }
        public bool BodyContains { get; set; }
        public bool FromContains { get; set; }
        public bool ToContains { get; set; }
        public bool CcContains { get; set; }
        public bool BccContains { get; set; }
        public int? Top { get; set; }
    }
}
