/*
 * A Message subtype that adds product-package bundles and a package id to the base message fields.
 * The message text is not stored. GetText reads it from the native object registered under
 * ObjectId each time it is asked for.
 */
using Evsarix;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Evsarix.VirtualStore
{
	public class ProductMessage : Message
	{
		public ProductMessage (string objectId, string source, Hashtable cargo, Attachment attachment, Hashtable data, long createDate, long expireDate, MessageType messageType, string msgId, List<ProductPackageBundle> productPackageBundles, string packageId) : base (objectId, source, cargo, attachment, data, createDate, expireDate, messageType, msgId)
		{
			ProductPackageBundles = productPackageBundles;
			PackageId = packageId;
		}

		public IList<ProductPackageBundle> ProductPackageBundles
		{
			get;
			private set;
		}

		public string PackageId
		{
			get;
			private set;
		}

		/// <summary>
		/// Looks up the native object by ObjectId and calls getText, passing the default. What
		/// comes back when no text exists is decided on the Java side.
		/// </summary>
		public string GetText(string defaultString)
		{
			AndroidJavaObject obj = ReferenceManager.INSTANCE.GetNativeObject(ObjectId);
			return obj.Call<string>("getText", new object[]{defaultString});
		}

		public override string ToString ()
		{
			// Joins each bundle's string with commas and expects ProductPackageBundles to be
			// non-null. It calls GetText("No Text"), so logging one message makes a native call.
			return string.Format ("[ProductMessage: ProductPackageBundle={0}]", String.Join(",", ProductPackageBundles.Select(p => p.ToString()).ToArray())) + "\nText = " + GetText("No Text") + " ,PackageId = " + PackageId + "\n  [base]" + base.ToString();
		}
	}
}
