// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that takes no payment. Every purchase is answered
// unpaid (PaymentDeclined) unless UnityPurchasing.Pays is true; only a test's own code sets Pays (and back to false), the start never does.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

	public class ProductDefinition { public string id; }
	public class ProductMetadata { public string localizedPriceString; }
	public class Product { public ProductDefinition definition; public ProductMetadata metadata; }

	public static class UnityPurchasing
	{
		public static bool Pays;
		static readonly string[] tiers = { "$0.99", "$1.99", "$4.99", "$9.99", "$19.99", "$49.99", "$99.99" };
		static Dictionary<string, Product> products = new Dictionary<string, Product>();

		// Registers a product once; its store price is the next price tier.
		public static Product AddProduct(string id, ProductType type)
		{
			Product p;
			if (!products.TryGetValue(id, out p))
			{
				p = new Product { definition = new ProductDefinition { id = id },
					metadata = new ProductMetadata { localizedPriceString = tiers[Math.Min(products.Count, tiers.Length - 1)] } };
				products[id] = p;
			}
			return p;
		}

		public static void InitiatePurchase(string id, Action<Product> paid, Action<Product, PurchaseFailureReason> failed)
		{
			Product p;
			if (!products.TryGetValue(id, out p)) failed(null, PurchaseFailureReason.ProductUnavailable);
			else if (Pays) paid(p);
			else failed(p, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
