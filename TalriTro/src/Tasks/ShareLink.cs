namespace TalriTro.Tasks
{
	/// <summary>
	/// Opens the share link select window.
	/// </summary>
	public static class ShareLink
	{
		/// <summary>
		/// Opens the share link select window.
		/// </summary>
		public static void Show(string uri, string title, string message)
		{
			new Microsoft.Phone.Tasks.ShareLinkTask { LinkUri = new System.Uri(uri, System.UriKind.RelativeOrAbsolute), Title = title, Message = message }.Show();
		}
	}
}
