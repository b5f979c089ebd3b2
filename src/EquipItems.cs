using UnityEngine;

/// <summary>
/// Simple script that adds the specified items to the equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour {
	public int[] itemIDs;

	void Start ()
    {
		// If we have items to add, let's add them
		if (itemIDs != null && itemIDs.Length > 0)
        {
			// Let's create the equipment
			InvEquipment equipment = GetComponent<InvEquipment>();
			
            // If the equipment doesn't exist, create it
			if (equipment == null) 
                equipment = gameObject.AddComponent<InvEquipment>();

            // Random.Range with ints excludes the upper bound, so quality falls in 0..11.
            int maxQualityCount = 12;
			
            // Loop through the list of provided item IDs
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
            {
				int id = itemIDs[i];
               InvBaseItem baseItem = InvDatabase.FindByID(id);
				// Unknown IDs are skipped with a warning and the rest are still equipped.
				if (baseItem != null)
                {
                    InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQualityCount);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				} else {
                    Debug.LogWarning("Can't resolve the item ID of " + id);
                }
			}
		}
        // The component removes itself after one run, so the items are equipped only once.
        Destroy(this);
	}
}
