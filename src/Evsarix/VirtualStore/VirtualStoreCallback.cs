/*
 * Declares product types and four store callback contracts: incoming product messages, purchase
 * and restore results, subscription checks, and product and package queries. Each result method
 * hands over its data and a VirtualStoreException in the same call, so success and failure arrive
 * through one method. A single purchase returns one ProductPackage, while restore, subscription
 * check and package query return lists, and the product query returns a list of Product. All four
 * interfaces are bound by string class names to separate Android and iOS proxies but share one
 * Unity handler class.
 */
using System;

using Evsarix.Bridges;
using Evsarix.Api;

using System.Collections.Generic;

namespace Evsarix.VirtualStore{
	/// <summary>
	/// Product type.
	/// </summary>
	public enum ProductType{
		/// <summary>
		/// Values are implicit: Consumable is 0, NonConsumable is 1 and Subscription is 2.
		/// Reordering changes any number that is stored or passed across the bridge.
		/// </summary>
		Consumable,
		NonConsumable,
		Subscription
	}

	/// <summary>
	/// Callback on product message.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.virtualstore.ProductEvsarixMessageCallbackProxy",
		IosProxyClass = "EvsarixUnityProductMessageCallbackProxy",
		UnityHandlerClass = "Evsarix.VirtualStore.VirtualStoreUnityMessageHandler")]
	public interface IProductMessageCallback:IEvsarixCallback{

		/// <summary>
		/// Raised when product message is received.
		/// </summary>
		/// <param name="productMessage">Product message.</param>
		void OnProductMessageReceive(ProductMessage productMessage);
	}

	/// <summary>
	/// Callback on purchase status.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.virtualstore.PurchaseStatusCallbackCallbackProxy",
		IosProxyClass = "EvsarixUnityPurchaseStatusCallbackProxy",
		UnityHandlerClass = "Evsarix.VirtualStore.VirtualStoreUnityMessageHandler")]
	public interface IPurchaseStatusCallback:IEvsarixCallback{

		/// <summary>
		/// Raised on completion of product pack purchase.
		/// </summary>
		/// <param name="productPackage">Product package.</param>
		/// <param name="exception">Exception if there is any error</param>
		void OnProductPackagePurchase(ProductPackage productPackage,VirtualStoreException exception);

		/// <summary>
		/// Raised on competion of product pack restore.
		/// </summary>
		/// <param name="productPackages">Product package.</param>
		/// <param name="exception">Exception if there is any error</param>
		void OnProductPackageRestore(List<ProductPackage> productPackages,VirtualStoreException exception);

	}

	
	/// <summary>
	/// Callback on purchase status.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.virtualstore.SubscriptionStatusCallbackProxy",
		IosProxyClass = "EvsarixUnitySubscriptionStatusCallbackProxy",
		UnityHandlerClass = "Evsarix.VirtualStore.VirtualStoreUnityMessageHandler")]
	public interface ISubscriptionStatusCallback:IEvsarixCallback{

		/// <summary>
		/// Upon query on subscription status is completed.
		/// </summary>
		/// <param name="productPackages">Product package.</param>
		/// <param name="exception">Exception if there is any error</param>
		void OnSubscriptionCheck(List<ProductPackage> productPackages,VirtualStoreException exception);
	}

	/// <summary>
	/// Callback on virtual store query.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.virtualstore.VirtualStoreCallbackProxy",
		IosProxyClass = "EvsarixUnityVirtualStoreCallbackProxy",
		UnityHandlerClass = "Evsarix.VirtualStore.VirtualStoreUnityMessageHandler")]
	public interface IVirtualStoreCallback:IEvsarixCallback{

		/// <summary>
		/// Callback on product query completion.
		/// </summary>
		/// <param name="products">Product in an array.</param>
		/// <param name="exception">Exception if there is any error</param>
		void OnProductsQuery(List<Product> products,VirtualStoreException exception);

		/// <summary>
		/// Callback on product pack query completion.
		/// </summary>
		/// <param name="productPackages">Products pack in an array.</param>
		/// <param name="exception">Exception if there is any error</param>
		void OnProductPackagesQuery(List<ProductPackage> productPackages,VirtualStoreException exception);
	}

}
