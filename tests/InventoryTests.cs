/*
 * The inventory scene is checked through the Hero's InvEquipment: starting equipment, random
 * equipping, slot swaps, and a few small animation and time scripts. Each test relaunches the
 * scene, and Equipment looks the component up fresh on every access.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// NGUI's inventory example and the small NGUI scripts, in the inventory scene.
/// </summary>
public class InventoryTests
{
	static InvEquipment Equipment { get { return Play.Get<InvEquipment>("Hero"); } }

	[Fact]
	public void N1_EquipItemsEquipsItsIdsAtTheirAttachmentPointsThenRemovesItself()
	{
		Play.Launch("inventory");
		Assert.Equal("Sword", Equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
		Assert.Equal("Armor", Equipment.GetItem(InvBaseItem.Slot.Body).baseItem.name);
		Assert.InRange(Equipment.GetItem(InvBaseItem.Slot.Body).itemLevel, 1, 10);
		Assert.Null(Equipment.GetComponent<EquipItems>());
		Assert.NotNull(GameObject.Find("Hero/RightHand/SwordModel(Clone)"));
		Assert.NotNull(GameObject.Find("Hero/Chest/ArmorModel(Clone)"));
		Assert.Null(GameObject.Find("Hero/LeftHand/ShieldModel(Clone)"));

		// The axe uses the armor's instantiated model as its attachment. Equipping it replaces the
		// sword in the Weapon slot, and the model is cloned again under RightHand, which gives the
		// doubled "(Clone)(Clone)" name.
		InvBaseItem axe = new InvBaseItem();
		axe.name = "Axe";
		axe.slot = InvBaseItem.Slot.Weapon;
		axe.attachment = GameObject.Find("Hero/Chest/ArmorModel(Clone)");
		Equipment.Equip(new InvGameItem(9, axe));
		Assert.Null(GameObject.Find("Hero/RightHand/SwordModel(Clone)"));
		Assert.NotNull(GameObject.Find("Hero/RightHand/ArmorModel(Clone)(Clone)"));
	}

	[Fact]
	public void N2_EquipRandomItemEquipsAnItemOfTheFirstDatabase()
	{
		Play.Launch("inventory");
		// Both slots are emptied first, so the count below only sees the item the click equips.
		Equipment.Replace(InvBaseItem.Slot.Weapon, null);
		Equipment.Replace(InvBaseItem.Slot.Body, null);
		Play.Run("click EquipRandomItem");
		int equipped = 0;
		// One item's slot is counted for each entry of the first database. Exactly one filled slot
		// means a single item was equipped.
		foreach(InvBaseItem item in InvDatabase.list[0].items)
		{
			equipped += Equipment.GetItem(item.slot) != null ? 1 : 0;
		}
		Assert.Equal(1, equipped);
	}

	[Fact]
	public void N3_SlotsShowTheirItemAndAClickSwapsItWithTheItemInHand()
	{
		Play.Launch("inventory");
		string sword = Equipment.GetItem(InvBaseItem.Slot.Weapon).name;
		Play.Run("wait 0.1");
		Assert.Equal("WeaponSlot: \"" + sword + "\"", Host.Screenshot().Find(l => l.StartsWith("WeaponSlot")));
		// The first click takes the sword into the hand and the second drops it into storage. This
		// unequips it and removes its model.
		Play.Run("click WeaponSlot", "click StorageSlot", "wait 0.1");
		Assert.Null(Equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Null(GameObject.Find("Hero/RightHand/SwordModel(Clone)"));
		Assert.Equal("StorageSlot: \"" + sword + "\"", Host.Screenshot().Find(l => l.StartsWith("StorageSlot")));
		Play.Run("click StorageSlot", "click WeaponSlot");
		Assert.Equal(sword, Equipment.GetItem(InvBaseItem.Slot.Weapon).name);
	}

	[Fact]
	public void N4_TestNGUIPlaysItsTweenPoolMoveSlidesAndDebugTimeScaleSetsTime()
	{
		Play.Launch("inventory");
		Play.Run("send Mover ani", "wait 1");
		// The position is compared to 0 decimals, so any y that rounds to 50 passes.
		Assert.Equal(50, GameObject.Find("Tweened").transform.localPosition.y, 0);
		Assert.Equal(-40, GameObject.Find("Mover").transform.position.x);
		// The time scale is set through the component's field, and one short wait lets it copy the
		// value into Time.timeScale.
		Play.Get<DebugTimeScale>("DebugTimeScale").sc = 0.5f;
		Play.Run("wait 0.1");
		Assert.Equal(0.5f, Time.timeScale);
	}
}
