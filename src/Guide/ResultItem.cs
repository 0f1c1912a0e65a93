/*
 * Holds one search hit as a read-only value: the constructor stores the title, file path, searched
 * phrase, partial result text, phrase index and match count, and each property returns its field
 * unchanged.
 */
namespace Norrarel.Guide
{
	public	class ResultItem
	{
		public ResultItem(string title, string filePath, string searchedPhrase, string partialResult, int phraseIndex, int matches)
		{
			_Title = title;
			_FilePath = filePath;
			_SearchedPhrase = searchedPhrase;
			_PartialResult = partialResult;
			_PhraseIndex = phraseIndex;
			_PhraseMathces = matches;
		}
		
		private int _PhraseIndex;
		private int _PhraseMathces;
		/// <summary>
		/// The constructor always replaces these empty-string initializers, so a null argument
		/// leaves the matching property null.
		/// </summary>
		private string _Title = "";
		private string _FilePath = "";
		private string _SearchedPhrase = "";
		private string _PartialResult = "";
		
		public string Title
		{
			get
			{
				return _Title;
			}
		}
		
		public string FilePath
		{
			get
			{
				return _FilePath;
			}
		}

		public string SearchedPhrase
		{
			get
			{
				return _SearchedPhrase;
			}
		}
		
		public string PartialResult
		{
			get
			{
				return _PartialResult;
			}
		}
		
		public int PhraseIndex
		{
			get
			{
				return _PhraseIndex;
			}
		}
		
		public int PhraseMathces
		{
			get
			{
				return _PhraseMathces;
			}
		}
	}
}
