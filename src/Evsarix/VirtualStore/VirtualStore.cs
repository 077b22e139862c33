/*
 * Static front end that forwards store actions to static methods of the Android VirtualStore
 * bridge class. It covers purchase by id or by package, restore, package and product queries,
 * subscription check, login and logout. Each call builds a new AndroidJavaClass and returns
 * nothing to C#. Query arguments cross the bridge as JSON strings, and purchases by object send
 * only the package's ObjectId.
 */
using Evsarix;
using System.Collections;
using UnityEngine;

namespace Evsarix.VirtualStore
{
	public class VirtualStore
	{
		public const string VirtualStoreBridgeClass = "evsarix.unity.androidbridge.virtualstore.VirtualStoreBridge";

		public VirtualStore ()
		{}

		/// <summary>
		/// Purchase by package id
		/// </summary>
		public static void Purchase(string packageId)
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			virtualStoreBridgeClass.CallStatic("purchaseWithPackageId", packageId);
		}

		/// <summary>
		/// Directly purchase ProductPackage
		/// </summary>
		public static void Purchase(ProductPackage productPackage)
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			// Sends only the package's ObjectId, not its fields, so the package must map to a
			// native object the bridge can look up.
			virtualStoreBridgeClass.CallStatic("purchaseWithProductPackage", productPackage.ObjectId);
		}

		/// <summary>
		/// Restore VirtualStore purchase
		/// </summary>
		public static void Restore()
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			virtualStoreBridgeClass.CallStatic("restore");
		}
		
		///<summary>
		/// Query Product Packages matching the query
		/// </summary>
		public static void QueryProductPackages(ProductPackageQuery query)
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			// The query becomes a JSON string such as
			// {"query":{"sections":["s"],"packageIds":["p1","p2"]}}.
			virtualStoreBridgeClass.CallStatic("queryProductPackages", MiniJSON.jsonEncode(query.ToHastable()));
		}

		/// <summary>
		/// Convenience overload: a query with package ids only and no sections, with duplicate ids
		/// dropped by PackageIds.
		/// </summary>
		public static void QueryProductPackages (params string[] packageIds)
		{
			QueryProductPackages (new ProductPackageQuery ().PackageIds (packageIds));
		}

		/// <summary>
		/// Queries the products.
		/// </summary>
		/// <param name="productIds">Product identifiers.</param>
		public static void QueryProducts(params string[] productIds)
		{   
			// Wraps the ids in an ArrayList so jsonEncode writes them as a JSON array, for example
			// ["a","b"] for QueryProducts("a","b").
			var productIdArray = new ArrayList(productIds);
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			virtualStoreBridgeClass.CallStatic("queryProducts", MiniJSON.jsonEncode(productIdArray));
		}

		/// <summary>
		/// Checks subscriptions
		/// </summary>
		public static void CheckSubscriptons()
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			virtualStoreBridgeClass.CallStatic("checkSubscriptions");
		}

		public static void Login()
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			virtualStoreBridgeClass.CallStatic("login");
		}
		
		public static void Logout()
		{
			AndroidJavaClass virtualStoreBridgeClass = new AndroidJavaClass(VirtualStoreBridgeClass);
			virtualStoreBridgeClass.CallStatic("logout");
		}
	}
}
