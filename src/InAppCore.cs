using System.Collections.Generic;

/// <summary>
/// Real-money products of the app store and their prices.
/// </summary>
public static class InAppCore
{
	public class InAppProduct
	{
		public int id;

		public string price;
	}

	/// <summary>
	/// The cup tiers 1 to 6 first, in order, then the characters and bundles 11 to 18.
	/// </summary>
	private static readonly List<InAppProduct> products = new List<InAppProduct>
	{
		new InAppProduct { id = 1, price = "0.99 €" },
		new InAppProduct { id = 2, price = "1.99 €" },
		new InAppProduct { id = 3, price = "4.99 €" },
		new InAppProduct { id = 4, price = "9.99 €" },
		new InAppProduct { id = 5, price = "19.99 €" },
		new InAppProduct { id = 6, price = "49.99 €" },
		new InAppProduct { id = 11, price = "1.99 €" },
		new InAppProduct { id = 12, price = "1.99 €" },
		new InAppProduct { id = 13, price = "1.99 €" },
		new InAppProduct { id = 14, price = "3.99 €" },
		new InAppProduct { id = 15, price = "1.99 €" },
		new InAppProduct { id = 16, price = "1.99 €" },
		new InAppProduct { id = 17, price = "1.99 €" },
		new InAppProduct { id = 18, price = "3.99 €" }
	};

	/// <summary>
	/// Null when no product has this id.
	/// </summary>
	public static InAppProduct getProductByID(int id)
	{
		return products.Find(p => p.id == id);
	}

	public static List<InAppProduct> getProductList()
	{
		return products;
	}

	/// <summary>
	/// Asks the app store to charge for the item; true only when it is paid.
	/// </summary>
	public static bool purchase(ItemCosts.ITEM item)
	{
		return Billing.Purchase(item.ToString());
	}
}
