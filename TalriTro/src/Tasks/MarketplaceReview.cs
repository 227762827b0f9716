namespace TalriTro.Tasks
{
	/// <summary>
	/// Opens the marketplace review page.
	/// </summary>
	public static class MarketplaceReview
	{
		/// <summary>
		/// Opens the marketplace review page.
		/// </summary>
		public static void Show()
		{
			new Microsoft.Phone.Tasks.MarketplaceReviewTask().Show();
		}
	}
}
