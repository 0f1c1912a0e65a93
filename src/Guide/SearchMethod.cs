namespace Norrarel.Guide
{
    /// <summary>
    /// A normal guide search is a phrase search over the pages.
    /// </summary>
    public static class SearchMethod
    {
        public const Topic.SearchTypeEnum Normal = Topic.SearchTypeEnum.Phrase;
    }
}
