// Stand-in for NGUI's inventory example classes: items, item databases, equipment, storage and item slots.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Boots, _LastDoNotUse }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 10;
	/// <summary>
	/// Prefab shown at the attachment point of the slot while the item is equipped.
	/// </summary>
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Poor, Common, Fine, Rare, _LastDoNotUse }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name { get { return quality + " " + baseItem.name + " (Lv." + itemLevel + ")"; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items;

	/// <summary>
	/// The databases of the loaded scene.
	/// </summary>
	public static List<InvDatabase> list
	{
		get { return Engine.objects.SelectMany(g => g.GetComponents<InvDatabase>()).ToList(); }
	}

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(db => db.items).FirstOrDefault(item => item.id == id);
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] equipped = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Puts the item in the slot and its prefab on the slot's attachment points; returns the item it replaces.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = equipped[(int)slot];
		equipped[(int)slot] = item;
		// InvAttachmentPoint is the game's own script, so it is reached by name.
		foreach (dynamic point in GetComponentsInChildren<MonoBehaviour>().Where(c => c.GetType().Name == "InvAttachmentPoint"))
		{
			if (point.slot == slot)
			{
				point.Attach(item == null ? null : item.baseItem.attachment);
			}
		}
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return equipped[(int)slot];
	}
}

public class UIItemStorage : MonoBehaviour
{
	Dictionary<int, InvGameItem> stored = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		InvGameItem item;
		return stored.TryGetValue(slot, out item) ? item : null;
	}

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		stored[slot] = item;
		return previous;
	}
}

/// <summary>
/// Shows the observed item's name in label; a click swaps it with the item in hand.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem inHand;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		inHand = Replace(inHand);
	}

	void Update()
	{
		if (label != null)
		{
			label.text = observedItem == null ? "" : observedItem.name;
		}
	}
}
