namespace TalriTro.Tasks
{
	/// <summary>
	/// Opens the share status window.
	/// </summary>
	public static class ShareStatus
	{
		/// <summary>
		/// Opens the share status window.
		/// </summary>
		/// <param name="status">Status to share.</param>
		public static void Show(string status)
		{
			new Microsoft.Phone.Tasks.ShareStatusTask { Status = status }.Show();
		}
	}
}
