// Stand-in for the phone's store, which is not rebuilt here: asked for a purchase, it answers unpaid.
namespace Microsoft.Phone.Store
{
	public static class PhoneStore
	{
		static bool paid;

		/// <summary>
		/// For tests only: makes the store answer paid (or unpaid again). Nothing else calls it.
		/// </summary>
		public static void AnswerPaid(bool value)
		{
			paid = value;
		}

		/// <summary>
		/// True when the purchase is paid; otherwise false, with the store's message.
		/// </summary>
		public static bool RequestPurchase(string productID, out string errorMessage)
		{
			errorMessage = paid ? string.Empty : "The store did not complete the purchase of " + productID + ".";
			return paid;
		}
	}
}
