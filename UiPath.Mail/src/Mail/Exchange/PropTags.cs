// ReSharper disable once CheckNamespace

namespace UiPath.Mail.Exchange
{
    /// <summary>
    /// Constant values are compiled into each caller, so a change here takes effect only once those
    /// callers are rebuilt.
    /// </summary>
    internal class PropTags
    {
        internal const int PrEntryTag = 4095;
        internal const int PrAdditionalRenEntryIds = 0x36D8;
        public const int PrHiddenTag = 4340;
        public const int PrExtendedFolderFlagsTag = 14042;
    }
}
