/*
 * Holds a search request that cannot change once built: the kind of search and the text or
 * category to search for, both set by the constructor and exposed through get-only properties.
 */
namespace Norrarel
{
    public class Topic
    {
        private SearchTypeEnum _SearchType;
        private string _SearchItem = string.Empty;

        public Topic(SearchTypeEnum searchType, string searchItem)
        {
            this._SearchType = searchType;
            // A null searchItem is stored as given and replaces the empty-string default.
            this._SearchItem = searchItem;
        }

        public SearchTypeEnum SearchType
        {
            get
            {
                return this._SearchType;
            }
        }

        public string SearchItem
        {
            get
            {
                return this._SearchItem;
            }
        }

        public enum SearchTypeEnum
        {
            Phrase,
            KnownCategory
        }
    }
}
