/*
 * Binds an item slot to one slot of an InvEquipment, so that showing and swapping the item both go
 * through that equipment.
 */
using UnityEngine;

/// <summary>
/// Item slot that shows and replaces the item held in one equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// With no equipment set, the offered item is handed back unchanged.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
