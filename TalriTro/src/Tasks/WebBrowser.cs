namespace TalriTro.Tasks
{
	/// <summary>
	/// Launches the web browser.
	/// </summary>
	public static class WebBrowser
	{
		/// <summary>
		/// Launches the web browser for the specified Uri.
		/// </summary>
		public static void Show(string uri)
		{
			new Microsoft.Phone.Tasks.WebBrowserTask { Uri = new System.Uri(uri, System.UriKind.RelativeOrAbsolute) }.Show();
		}
	}
}
