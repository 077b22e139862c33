/*
 * Pairs one Product with its nullable quantity inside a package; both values are fixed at
 * construction.
 */
namespace Evsarix.VirtualStore
{
	public class ProductPackageBundle
	{
		public ProductPackageBundle (Product product, int? quantity)
		{
			Product = product;
			Quantity = quantity;
		}

		public Product Product { get; private set; }

		public int? Quantity { get; private set; }

		public override string ToString ()
		{
			return string.Format ("[ProductPackageBundle: Product={0}, Quantity={1}]", Product, Quantity);
		}
	}
}
