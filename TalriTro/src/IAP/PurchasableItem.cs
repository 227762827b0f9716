namespace TalriTro.IAP
{
	/// <summary>
	/// Represents a purchasable in-app item.
	/// </summary>
	public class PurchasableItem
	{
		public PurchasableItem(string productID, string formattedPrice, PurchasableType purchasableType, bool isActive)
		{
			this.productID = productID;
			this.formattedPrice = formattedPrice;
			this.purchasableType = purchasableType;
			this.isActive = isActive;
		}

		/// <summary>
		/// Returns the formatted price of this Purchasable Item.
		/// </summary>
		public string FormattedPrice
		{
			get { return formattedPrice; }
		}

		/// <summary>
		/// Returns the Product ID of this Purchasable Item.
		/// </summary>
		public string ProductID
		{
			get { return productID; }
		}

		/// <summary>
		/// Returns if this item is Durable or Consumable.
		/// </summary>
		public PurchasableType PurchasableType
		{
			// This defaults to Consumable, the first enum member, until the field is assigned.
			get { return purchasableType; }
		}

		/// <summary>
		/// Returns if the product is active or not.
		/// </summary>
		public bool IsActive
		{
			// This defaults to false until the field is assigned.
			get { return isActive; }
		}
		
		string formattedPrice;
		string structuredPrice;
		string currency;
		string productID;
		PurchasableType purchasableType;
		string licenseInfo;
		bool isActive;
	}
}
