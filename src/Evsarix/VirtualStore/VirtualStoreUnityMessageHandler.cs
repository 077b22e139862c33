/*
 * Dispatches store messages by testing the callback against four interfaces in turn: purchase
 * status, product message, store query and subscription status. Each interface handles its own
 * method names, and no name appears in two branches, so one message reaches at most one callback
 * method. Turning tables into packages, products, messages and exceptions is left to
 * VirtualStoreUnityMessageHelper. Branches that build lists skip and log any entry that fails to
 * convert. Callers then get a partial list alongside whatever exception the message carries,
 * instead of a failed call.
 */
using Evsarix;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evsarix.VirtualStore
{
	public class VirtualStoreUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
	{
		public VirtualStoreUnityMessageHandler ()
		{
		}
		
		public void HandleMessage (EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
		{  
			// These are separate ifs, not else-ifs, so a callback that implements several
			// interfaces is checked against each of them.
			if (evsarixCallback is IPurchaseStatusCallback)
			{
				var purchaseStatusCallback = evsarixCallback as IPurchaseStatusCallback;
				
				switch (evsarixUnityMessage.Method)
				{
				case "onProductPackagePurchase":
					OnProductPackagePurchase(evsarixUnityMessage, purchaseStatusCallback);
					break;
				case "onProductPackagesRestore":
					OnProductPackagesRestore(evsarixUnityMessage, purchaseStatusCallback);
					break;
				}
			}
			if (evsarixCallback is IProductMessageCallback)
			{
				var productMessageCallback = evsarixCallback as IProductMessageCallback;
				
				switch (evsarixUnityMessage.Method)
				{
					case "onProductMessageReceive":
						// The nested "productMessage" table goes to the helper as it is; the
						// helper decides what a missing table yields.
						Hashtable productMessageTable = evsarixUnityMessage.Params.OptTable("productMessage");
						ProductMessage productMessage = VirtualStoreUnityMessageHelper.ToProductMessage(productMessageTable);
						productMessageCallback.OnProductMessageReceive(productMessage);
						break;
				}
			}
			if (evsarixCallback is IVirtualStoreCallback)
			{
				var virtualStoreCallback = evsarixCallback as IVirtualStoreCallback;

				switch (evsarixUnityMessage.Method)
				{
					case "onProductPackagesQuery":
						List<ProductPackage> productPackages = new List<ProductPackage>();
						// The loop expects the "productPackages" array to be present. Each entry
						// that throws during conversion is logged and left out, so three entries
						// with one bad one give a list of two.
						ArrayList productPackagesTable = evsarixUnityMessage.Params.OptArray("productPackages");
						foreach (var productPackageTable in productPackagesTable)
						{
							try {
								productPackages.Add(VirtualStoreUnityMessageHelper.ToProductPackage(productPackageTable));
							} catch (Exception ex) {
								Debug.LogError (ex);
							}
						}
						// The exception is read separately from the list, so the callback may
						// receive both a partial list and an exception.
						virtualStoreCallback.OnProductPackagesQuery(productPackages, VirtualStoreUnityMessageHelper.ExtractVirtualStoreException(evsarixUnityMessage));
					break;
					case "onProductsQuery":
						List<Product> products = new List<Product>();
						// Same skip-and-log rule as for packages: a product that fails conversion
						// is logged with Debug.LogError and left out of the list.
						ArrayList productsTable = evsarixUnityMessage.Params.OptArray("products");
						foreach (var productTable in productsTable)
						{
							try{
								products.Add(VirtualStoreUnityMessageHelper.ToProduct(productTable));
							} catch (Exception ex) {
								Debug.LogError (ex);
							}
						}
						virtualStoreCallback.OnProductsQuery(products, VirtualStoreUnityMessageHelper.ExtractVirtualStoreException(evsarixUnityMessage));
					break;
				}
			}
			
			if (evsarixCallback is ISubscriptionStatusCallback)
			{
				var subscriptionStatusCallback = evsarixCallback as ISubscriptionStatusCallback;
				
				switch (evsarixUnityMessage.Method)
				{
				case "onSubscriptionsCheck":
					// Repeats the package-list loop of the query branch but reports to the
					// subscription callback, so changes to one loop should be mirrored in the
					// other.
					List<ProductPackage> productPackages = new List<ProductPackage>();
					ArrayList productPackagesTable = evsarixUnityMessage.Params.OptArray("productPackages");
					foreach (var productPackageTable in productPackagesTable)
					{
						try {
							productPackages.Add(VirtualStoreUnityMessageHelper.ToProductPackage(productPackageTable));
						} catch (Exception ex) {
							Debug.LogError (ex);
						}
					}
					subscriptionStatusCallback.OnSubscriptionCheck(productPackages, VirtualStoreUnityMessageHelper.ExtractVirtualStoreException(evsarixUnityMessage));
					break;
				}
			}
		}

		/// <summary>
		/// Passes the single package and the exception, each pulled from the message by the helper,
		/// to the purchase callback.
		/// </summary>
		private void OnProductPackagePurchase (EvsarixCallbackUnityMessage evsarixUnityMessage, IPurchaseStatusCallback purchaseStatusCallback)
		{
			purchaseStatusCallback.OnProductPackagePurchase (
				VirtualStoreUnityMessageHelper.ExtractProductPackage (evsarixUnityMessage),
				VirtualStoreUnityMessageHelper.ExtractVirtualStoreException (evsarixUnityMessage)
				);
		}

		/// <summary>
		/// Unlike the query branches, building the package list is left wholly to the helper, with
		/// no per-entry error logging here.
		/// </summary>
		private void OnProductPackagesRestore (EvsarixCallbackUnityMessage evsarixUnityMessage, IPurchaseStatusCallback purchaseStatusCallback)
		{
			purchaseStatusCallback.OnProductPackageRestore(
				VirtualStoreUnityMessageHelper.ExtractProductPackages (evsarixUnityMessage),
				VirtualStoreUnityMessageHelper.ExtractVirtualStoreException (evsarixUnityMessage)
				);
		}
		
	}
}
