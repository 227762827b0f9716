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
		}
	}
}
