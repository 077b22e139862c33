/*
 * Describes a purchasable package: its product bundles, price text, store info, visibility, flags,
 * section, display order and cargo, tied to a native object through ObjectId. Every value is fixed
 * in the constructor. Duration is the only property whose getter changes what was stored. It turns
 * a missing or negative duration into long.MaxValue, so readers never see null or a value below
 * zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evsarix;

namespace Evsarix.VirtualStore
{
	public class ProductPackage : BridgedObject
	{
		public ProductPackage (long? duration, string packageId, string name, string description, Uri image, Hashtable cargo, List<ProductPackageBundle> productPackageBundles, string price, AppStoreInfo appStoreInfo, bool? isVisible, Hashtable flags, string section, int? order, string objectId, bool? isVirtualQuantity) : base(objectId)
		{
			Duration = duration;
			PackageId = packageId;
			Name = name;
			Description = description;
			Image = image;
			Cargo = cargo;
			ProductPackageBundles = productPackageBundles;
			Price = price;
			AppStoreInfo = appStoreInfo;
			IsVisible = isVisible;
			Flags = flags;
			Section = section;
			Order = order;
			IsVirtualQuantity = isVirtualQuantity;
		}

		/// <summary>
		/// Raw stored duration, kept separate so the getter can substitute a value without losing
		/// what was passed in.
		/// </summary>
		long? duration;
		public long? Duration { 
			get {
				// A stored null or -1 both read back as 9223372036854775807 (long.MaxValue), while
				// a stored 30 reads back as 30. Despite the long? type, the getter therefore never
				// yields null.
				if (duration == null || duration < 0){
					return long.MaxValue;
				}
				return duration ;
			}
			private set {
				duration = value;
			}
		}

		public string PackageId { get; private set; }

		public string Name { get; private set; }

		public string Description { get; private set; }

		public Uri Image { get; private set; }

		public Hashtable Cargo { get; private set; }

		public List<ProductPackageBundle> ProductPackageBundles { get; private set; }

		public string Price { get; private set; }

		public AppStoreInfo AppStoreInfo { get; private set; }

		public bool? IsVisible { get; private set; }

		public Hashtable Flags { get; private set;}

		public String Section { get; private set;}

		public int? Order { get; private set;}

		public bool? IsVirtualQuantity { get; private set;}

		public override string ToString ()
		{
			// Converts each bundle with ConvertAll and expects the bundle list to be non-null.
			// Duration prints its normalised value, and printing AppStoreInfo fetches the price
			// from Java.
			return string.Format ("[ProductPackage: Duration={0}, PackageId={1}, Name={2}, Description={3}, Image={4}, Cargo={5}, ProductPackageBundles={6}, Price={7}, AppStoreInfo={8}, isVisible={9}, flags={10}, Section={11}, Order={12}, IsVirtualQuantity={13}]", Duration, PackageId, Name, Description, Image, Cargo, string.Join(",", ProductPackageBundles.ConvertAll<string>(delegate(ProductPackageBundle obj) { return obj.ToString();}).ToArray()), Price, AppStoreInfo, IsVisible, Flags, Section, Order, IsVirtualQuantity);
		}
	}
}
