// Stand-in for the phone's launchers (Windows Phone, namespace Microsoft.Phone.Tasks), which are not
// rebuilt here: each task has only the members that TalriTro sets, and Show prints what the phone would
// open: "phone: <Task> <Member>=<value> ...".
using System;
using System.Linq;

namespace Microsoft.Phone.Tasks
{
	public abstract class PhoneTask
	{
		public void Show()
		{
			Console.WriteLine(string.Join(" ", new[] { "phone: " + GetType().Name }.Concat(GetType().GetProperties()
				.Select(p => p.Name + "=" + (p.GetValue(this) is Uri ? ((Uri)p.GetValue(this)).OriginalString : p.GetValue(this))))));
		}
	}

	public sealed class EmailComposeTask : PhoneTask
	{
		public string To { get; set; }
		public string Cc { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
	}

	public sealed class MarketplaceDetailTask : PhoneTask
	{
		public string ContentIdentifier { get; set; }
	}

	public sealed class MarketplaceHubTask : PhoneTask
	{
	}

	public sealed class MarketplaceReviewTask : PhoneTask
	{
	}

	public sealed class MarketplaceSearchTask : PhoneTask
	{
		public string SearchTerms { get; set; }
	}

	public sealed class ShareLinkTask : PhoneTask
	{
		public Uri LinkUri { get; set; }
		public string Title { get; set; }
		public string Message { get; set; }
	}

	public sealed class ShareStatusTask : PhoneTask
	{
		public string Status { get; set; }
	}

	public sealed class WebBrowserTask : PhoneTask
	{
		public Uri Uri { get; set; }
	}
}
