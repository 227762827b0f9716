namespace TalriTro.Tasks
{
	/// <summary>
	/// Opens an email window for the user to create an email.
	/// </summary>
	public static class EmailCompose
	{
		/// <summary>
		/// Opens an email window for the user to create an email.
		/// </summary>
		/// <param name="to">Represents to whom this email will be sent.</param>
		public static void Show(string to, string cc, string subject, string body)
		{
			new Microsoft.Phone.Tasks.EmailComposeTask { To = to, Cc = cc, Subject = subject, Body = body }.Show();
		}
	}
}
