namespace TalriTro.Tasks
{
	/// <summary>
	/// Shows the detail page for a specified Marketplace offering.
	/// </summary>
	public static class MarketplaceDetail
	{
		/// <summary>
		/// Shows a the Marketplace for a specified content.
		/// </summary>
		/// <param name="contentIdentifier">Unique marketplace content ID.</param>
		public static void Show(string contentIdentifier)
		{
			new Microsoft.Phone.Tasks.MarketplaceDetailTask { ContentIdentifier = contentIdentifier }.Show();
		}
	}
}
