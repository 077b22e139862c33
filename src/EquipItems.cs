/*
 * Equips a configured list of items once at startup, giving each a random quality and level, then
 * removes itself.
 */
using UnityEngine;

/// <summary>
/// Attach to a GameObject to equip several items on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equip = GetComponent<InvEquipment>();
			// Adds an equipment component if the object has none, so the items always have a place
			// to go.
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();

			// The enum's last member counts the real qualities. Random.Range with ints excludes
			// its upper bound, so a count of 5 picks 0 to 4.
			int itemCount = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];

				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, itemCount);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equip.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Removes only this component, not the GameObject, so the work runs once.
		Destroy(this);
	}
}
