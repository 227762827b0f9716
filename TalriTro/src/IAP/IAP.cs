using System;
using System.Collections.Generic;
using System.Linq;

namespace TalriTro.IAP
{
	/// <summary>
	/// Different types of purchasable items.
	/// </summary>
	public enum PurchasableType
	{
		/// <summary>
		/// Items that can be bought multiple times (e.g. more coins).
		/// </summary>
		Consumable,
		/// <summary>
		/// Items that are bought once and kept.
		/// </summary>
		Durable,
		/// <summary>
		/// Unknown purchasable type.
		/// </summary>
		Unknown
	}

	/// <summary>
	/// Contains data sent on the IAPManager.IAPInitialized event.
	/// </summary>
	public class IAPInitializedEventArgs : EventArgs
	{
		/// <summary>
		/// Indicates whether or not initialization was successful.
		/// </summary>
		public bool Successful
		{
			get;
			private set;
		}

		/// <summary>
		/// Contains any error message if initialization was unsuccessful.
		/// </summary>
		public string ErrorMessage
		{
			get;
			private set;
		}

		/// <summary>
		/// The constructor is internal, so only this assembly creates these arguments.
		/// </summary>
		internal IAPInitializedEventArgs(bool successful, string errorMessage)
		{
			Successful = successful;
			ErrorMessage = errorMessage;
		}
	}

	/// <summary>
	/// Manages in-app purchasing.
	/// </summary>
	public static class IAPManager
	{
		/// <summary>
		/// Implementation delegate for requesting that the In-App Purchasing Window is shown.
		/// </summary>
		public static event EventHandler<RequestPurchaseWindowEventArgs> RequestWindow;
		
		/// <summary>
		/// Purchasable items set upon TalriTro.IAP.IAPManager.Initialize().
		/// </summary>
		public static List<PurchasableItem> PurchasableItems
		{
			get;
			private set;
		}

		/// <summary>
		/// Invoked when initialization is complete.
		/// </summary>
		public static event EventHandler<IAPInitializedEventArgs> IAPInitialized;

		/// <summary>
		/// Invoked when a purchase result is available.
		/// </summary>
		public static event EventHandler<PurchaseResultEventArgs> ItemPurchased;

		/// <summary>
		/// This runs before the first member access, so PurchasableItems is an empty list until
		/// Initialize is called.
		/// </summary>
		static IAPManager()
		{
			PurchasableItems = new List<PurchasableItem>();
			initialized = false;
		}

		/// <summary>
		/// Returns the Application ID of this Windows Phone application.
		/// </summary>
		public static Guid ApplicationID
		{
			get { return Guid.Empty; }
		}

		/// <summary>
		/// Initializes the manager without purchasable items.
		/// </summary>
		public static void Initialize()
		{
			Initialize(null);
		}

		/// <summary>
		/// Intializes the manager with a collection of purchasable items.
		/// </summary>
		public static void Initialize(List<PurchasableItem> items)
		{
			// Only the first call has any effect. Later calls are ignored, even with different
			// items, and raise no second IAPInitialized event.
			if (initialized)
				return;

			// The list is stored as passed, not copied. Initialize() passes null, so
			// PurchasableItems becomes null instead of the empty list from the static constructor.
			PurchasableItems = items;
			// This is set before the event is raised, so a handler that calls Initialize again
			// returns at once.
			initialized = true;

			// The event is raised synchronously and always reports success with an empty message.
			// If nothing has subscribed yet, this notification is lost and is not repeated.
			if (IAPInitialized != null)
				IAPInitialized(null, new IAPInitializedEventArgs(true, string.Empty));
		}

		/// <summary>
		/// Requests in-app purchase for use with TalriTro on WP8.0.
		/// </summary>
		/// <param name="item">The item to purchase.</param>
		public static void PurchaseItem(PurchasableItem item)
		{
			// With no RequestWindow handler attached, the purchase request is dropped silently.
			if (RequestWindow != null)
				RequestWindow(null, new RequestPurchaseWindowEventArgs(item));
		}

		/// <summary>
		/// The host's answer to a purchase request: raises ItemPurchased with it.
		/// </summary>
		public static void CompletePurchase(bool successful, PurchasableItem item, string errorMessage)
		{
			if (ItemPurchased != null)
				ItemPurchased(null, new PurchaseResultEventArgs(successful, item, errorMessage));
		}

		static bool initialized = false;
	}

	/// <summary>
	/// Contains data sent from IAPManager.PurchaseItem() call.
	/// </summary>
	public class PurchaseResultEventArgs : EventArgs
	{
		/// <summary>
		/// Returns true if the purchase was successful; false otherwise.
		/// </summary>
		public bool Successful
		{
			get { return successful; }
		}

		/// <summary>
		/// Returns the item that was requested for purchase.
		/// </summary>
		public PurchasableItem Item
		{
			get { return item; }
		}

		/// <summary>
		/// Returns the error message for an unsuccessful purchase.
		/// </summary>
		public string ErrorMessage
		{
			get { return errorMessage; }
		}

		internal PurchaseResultEventArgs(bool successful, PurchasableItem item, string errorMessage)
		{
			this.successful = successful;
			this.item = item;
			this.errorMessage = errorMessage;
		}

		private bool successful;
		private PurchasableItem item;
		private string errorMessage;
	}
	
	/// <summary>
	/// Contains data sent from IAPManager.PurchaseItem() call.
	/// </summary>
	public class RequestPurchaseWindowEventArgs : EventArgs
	{
		public RequestPurchaseWindowEventArgs(PurchasableItem item)
		{
			Item = item;
		}

		public PurchasableItem Item { get { return item; } private set { item = value; } }

		PurchasableItem item;
	}
}
