/*
 * Turns hashtables carried by native store callback messages into store objects: messages, product
 * packages, bundles, products, app store info and exceptions. The converters nest:
 * ToProductMessage and ToProductPackage pass their bundle arrays to ToProductPackageBundles, which
 * builds each entry through ToProductPackageBundle and ToProduct. Most converters catch their own
 * exceptions, log them and yield null or a shorter list, so one malformed entry drops only that
 * entry rather than the whole callback. ToTable goes the other way and flattens a Product back
 * into a hashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Evsarix.VirtualStore
{
	public class VirtualStoreUnityMessageHelper
	{

		public VirtualStoreUnityMessageHelper ()
		{
						
		}
		
		/// <summary>
		/// Returns null only for a null table. Missing dates become 0, and msgType is matched
		/// against the MessageType names ignoring case. Unlike the other converters, nothing here
		/// catches, so a parse failure reaches the caller.
		/// </summary>
		public static ProductMessage ToProductMessage(Hashtable p)
		{
			if (p != null) {
				string objectId = p.OptString ("objectId", null);
				string source = p.OptString ("source", null);
				Hashtable cargo = p.OptTable ("cargo");
				Hashtable attTable = p.OptTable ("attachment");
				Hashtable data = p.OptTable ("data");
				long? createDate = p.OptLong ("createDate");
				long? expireDate = p.OptLong ("expireDate");
				String msgType = p.OptString ("msgType", null);
				String msgId = p.OptString ("msgId", null);
				MessageType type = (MessageType)System.Enum.Parse (typeof(MessageType), msgType, true);
				List<ProductPackageBundle> productPackageBundles = ToProductPackageBundles (p ["productPackageBundles"]); 
				Attachment att = new Attachment (attTable.OptString ("url"), attTable.OptString ("checksum"), attTable.OptString ("fileName"), attTable.OptTable ("cargo"));
				String packageId = p.OptString ("packageId");

				ProductMessage message = new ProductMessage (objectId, source, cargo, att, data, 
					createDate.HasValue ? createDate.Value : 0, 
					expireDate.HasValue ? expireDate.Value:0
					, type, msgId, productPackageBundles, packageId);
				return message;
			} 
			return null;
		}
		
		/// <summary>
		/// Converts every entry of the productPackages array. An entry that throws is logged and
		/// skipped, while one that ToProductPackage turns into null is still added as null.
		/// </summary>
		public static List<ProductPackage> ExtractProductPackages (EvsarixCallbackUnityMessage evsarixUnityMessage)
		{
			List<ProductPackage> productPackages = new List<ProductPackage> ();
			Hashtable param = evsarixUnityMessage.Params;
			ArrayList array = param ["productPackages"] as ArrayList;
			foreach (object package in array) {
				try {
					productPackages.Add (ToProductPackage (package));
				} catch (Exception e) {
					Debug.LogError (e);
				}
			}
			return productPackages;
		}
		
		/// <summary>
		/// Reads the single productPackage entry. The result is null when ToProductPackage cannot
		/// build it.
		/// </summary>
		public static ProductPackage ExtractProductPackage (EvsarixCallbackUnityMessage evsarixUnityMessage)
		{
			Debug.Log ("start extract");
			Hashtable param = evsarixUnityMessage.Params;
			object package = param ["productPackage"];
			return ToProductPackage (package);
		}
		
		
		/// <summary>
		/// Maps the exception name sent from the native side to a typed exception carrying the
		/// reason text, and accepts each name with or without the Evsarix prefix. Returns null when
		/// the message has no exception table.
		/// </summary>
		public static VirtualStoreException ExtractVirtualStoreException (EvsarixCallbackUnityMessage evsarixUnityMessage)
		{
			Hashtable exp = evsarixUnityMessage.Params.OptTable ("exception");
			if (exp != null) {
				string name = exp ["name"] as string;
				string reason = exp ["reason"] as string;
				
				switch (name) {
				case "VirtualStoreAppStoreSkuNotAvailableException":
				case "EvsarixVirtualStoreAppStoreSKUNotAvailableException":
					return new VirtualStoreAppStoreSkuNotAvailableException (reason);
				
				case "VirtualStoreBadReceiptException":
				case "EvsarixVirtualStoreBadReceiptException":
					return new VirtualStoreBadReceiptException (reason);
				
				case "VirtualStoreProductPackageNotFoundException":
				case "EvsarixVirtualStoreProductPackageNotFoundException":
					return new VirtualStoreProductPackageNotFoundException (reason);
				
				case "VirtualStorePaymentNotAllowException":
				case "EvsarixVirtualStorePaymentNotAllowException":
					return new VirtualStorePaymentNotAllowedException (reason);
				
				case "VirtualStoreRestoreException":
				case "EvsarixVirtualStoreRestoreException":
					return new VirtualStoreRestoreException (reason);
				
				case "VirtualStoreProductNotFoundException":
				case "EvsarixVirtualStoreProductNotFoundException":
					return new VirtualStoreProductNotFoundException (reason);
				
				case "VirtualStorePurchaseCancelledException":
				case "EvsarixVirtualStorePurchaseCancelledException":
					return new VirtualStorePurchaseCancelledException (reason);
				
				case "VirtualStoreException":
				case "EvsarixVirtualStoreException":
				// Unknown names, and a missing name, fall back to the base VirtualStoreException.
				default:
					return new VirtualStoreException (reason);
				
				}
			}
			return null;
		}
		
		public static ProductPackage ToProductPackage (object pp)
		{
			// Any failure while reading the table yields null instead of an exception.
			try {
				Hashtable tPP = pp as Hashtable;
				Uri uri;
				// A missing or malformed image only leaves the Uri null, and the package is still
				// built.
				try {
					uri = new Uri (tPP.OptString ("image", null));
				} catch {
					uri = null;
				}
				var package = new ProductPackage (tPP.OptLong ("duration"), 
				                                  tPP.OptString ("packageId"), 
				                                  tPP.OptString ("name"), 
				                                  tPP.OptString ("description"), 
				                                  uri, 
				                                  tPP.OptTable ("cargo"), 
				                                  ToProductPackageBundles (tPP.OptArray ("productPackageBundles")), 
				                                  tPP.OptString ("price"), 
				                                  ToAppStoreInfo (tPP.OptTable ("appStoreInfo")), 
				                                  tPP.OptBool ("visible"), 
				                                  tPP.OptTable ("flags"), 
				                                  tPP.OptString ("section"), 
				                                  tPP.OptInt ("order"), 
				                                  tPP.OptString ("objectId"),
				                                  tPP.OptBool ("virtualQuantity")
				                                  );
				return package;
			} catch {
				return null;
			}
		}
		
		/// <summary>
		/// Always returns a list and never null. A non-array input gives an empty list, and entries
		/// that come back null are left out.
		/// </summary>
		public static List<ProductPackageBundle> ToProductPackageBundles (object obj)
		{
			var ret = new List<ProductPackageBundle> ();
			try {
				ArrayList array = obj as ArrayList;
				foreach (var arr in array) {
					var bundle = ToProductPackageBundle (arr);
					if (bundle != null)
						ret.Add (bundle);
				}
			} catch (Exception e) {
				Debug.Log (e);
			}
			return ret;
		}
		
		/// <summary>
		/// A bundle counts only when both its product and its quantity are present. Otherwise, or
		/// on any error, the result is null.
		/// </summary>
		public static ProductPackageBundle ToProductPackageBundle (object obj)
		{
			try {
				Hashtable table = obj as Hashtable;
				ProductPackageBundle ret = new ProductPackageBundle (ToProduct (table.OptTable ("product")), table.OptInt ("quantity"));
				if (ret.Product != null && ret.Quantity != null) {
					return ret;
				}
				return null;
			} catch (Exception e) {
				Debug.Log (e);
				return null;
			}
		}
		
		/// <summary>
		/// productType must match a ProductType name exactly, because this Parse is case-sensitive.
		/// A mismatch logs and returns null for the whole product, while a bad image only leaves
		/// the Uri null.
		/// </summary>
		public static Product ToProduct (object p)
		{
			try {
				Hashtable pro = p as Hashtable;
				Uri img;
				try {
					img = new Uri (pro.OptString ("image", null));
				} catch {
					img = null;
				}
				return new Product (img, 
				                    pro.OptString ("productId", null), 
				                    pro.OptString ("name", null), 
				                    pro.OptString ("description", null), 
				                    pro.OptTable ("cargo"), 
				                    (ProductType)Enum.Parse (typeof(ProductType), pro.OptString ("productType", null)),
				                    pro.OptString ("objectId", null));
			} catch (Exception e) {
				Debug.Log (e);
				return null;
			}
		}
		
		/// <summary>
		/// Null in gives null out, and only objectId is read.
		/// </summary>
		public static AppStoreInfo ToAppStoreInfo (Hashtable table)
		{
			if (table == null)
				return null;
			return new AppStoreInfo (table.OptString ("objectId", null));
		}
		

		/// <summary>
		/// Writes the keys that ToProduct reads, and writes the image as its original string, or null
		/// when there is none.
		/// </summary>
		public static Hashtable ToTable (Product product)
		{
			Hashtable ret = new Hashtable (){
				{ "productId", product.ProductId},
				{"productType", product.ProductType.ToString ()},
				{"name", product.Name},
				{"description", product.Description},
				{"image", product.Image == null ? null : product.Image.OriginalString},
				{"cargo", product.Cargo}
			};
			return ret;
			
		}
	}
}
