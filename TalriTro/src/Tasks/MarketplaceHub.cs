namespace TalriTro.Tasks
{
	/// <summary>
	/// Shows the marketplace hub page.
	/// </summary>
	public static class MarketplaceHub
	{
		/// <summary>
		/// Shows the marketplace hub page.
		/// </summary>
		public static void Show()
		{
			new Microsoft.Phone.Tasks.MarketplaceHubTask().Show();
		}
	}
}
