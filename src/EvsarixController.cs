using UnityEngine;
using System.Collections.Generic;
using Evsarix.VirtualStore;

/// <summary>
/// The game's SDK callback: a purchase or restore of Button.productPackage that succeeds stores
/// "RemoveAd", which hides the button and stops ad events from the next launch.
/// </summary>
public class EvsarixController : IPurchaseStatusCallback
{
	public void OnProductPackagePurchase(ProductPackage productPackage, VirtualStoreException exception)
	{
		if(exception == null && productPackage != null && productPackage.PackageId == Button.productPackage)
		{
			PlayerPrefs.SetInt("RemoveAd", 1);
		}
	}

	public void OnProductPackageRestore(List<ProductPackage> productPackages, VirtualStoreException exception)
	{
		if(exception == null)
		{
			for(int i = 0; i < productPackages.Count; i++)
			{
				if(productPackages[i] != null && productPackages[i].PackageId == Button.productPackage)
				{
					PlayerPrefs.SetInt("RemoveAd", 1);
				}
			}
		}
	}
}
