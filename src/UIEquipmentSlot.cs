using UnityEngine;

/// <summary>
/// This script links together the inventory, character equipment, and the equipped item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Inventory that will be observed by this slot.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Equipment slot this item should go into.
	/// </summary>

	public InvBaseItem.Slot slot;
    
    /// <summary>
	/// Find the appropriate item to show in this slot.
	/// </summary>

	protected override InvGameItem observedItem { get {
		// With no equipment assigned, the slot shows nothing.
		return equipment != null ? equipment.GetItem(slot) : null;
	}}

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, the offered item is handed back unchanged, so nothing is taken.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
