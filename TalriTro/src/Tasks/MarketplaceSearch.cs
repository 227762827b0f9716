namespace TalriTro.Tasks
{
	/// <summary>
	/// Opens an marketplace search window for a provided arguments.
	/// </summary>
	public static class MarketplaceSearch
	{
		/// <summary>
		/// Opens an marketplace search window for a provided arguments.
		/// </summary>
		/// <param name="searchTerms">Terms to search for.</param>
		public static void Show(string searchTerms)
		{
			new Microsoft.Phone.Tasks.MarketplaceSearchTask { SearchTerms = searchTerms }.Show();
		}
	}
}
