/*
 * Binds an item slot to one index of a UIItemStorage. With no storage set, the slot shows nothing
 * and hands back any item offered.
 */
using UnityEngine;

/// <summary>
/// Item slot that shows and replaces the item held in one storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
