/*
 * Equips one random item, on click, from the first item list of the database, with a random
 * quality from twelve values (0 to 11, since the integer Random.Range excludes its maximum) and a
 * level within the item's range. Does nothing without equipment or items.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;
	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

        int maxQualityCount = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		
        // The item's list position is passed as the first constructor argument.
        InvGameItem item = new InvGameItem(index, baseItem);
        item.quality = (InvGameItem.Quality)Random.Range(0, maxQualityCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
