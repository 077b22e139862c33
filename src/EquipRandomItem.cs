/*
 * On click, equips an item picked at random from the first item database, with a random quality
 * and level.
 */
using UnityEngine;

/// <summary>
/// Sample script showing how to add a random inventory item to the equipment on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;
	
	void OnClick ()
	{
		if (equipment == null) return;
		// Items are drawn only from the first database in InvDatabase.list.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int itemCount = (int)InvGameItem.Quality._LastDoNotUse;

		int ID = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[ID];

		// The random index into that list is passed as the item's ID.
		InvGameItem item = new InvGameItem(ID, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, itemCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
