// Stand-in for NGUI's inventory example (InvBaseItem, InvGameItem, InvDatabase, InvEquipment):
// item definitions, databases found by id, and equipment that keeps one item a slot.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body }

    public int id;
    public string name;
    public Slot slot;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

public class InvGameItem
{
    public enum Quality { Ruined, Poor, Plain, Fair, Decent, Good, Fine, Great, Superb, Rare, Heroic, Mythic }

    public InvBaseItem baseItem;
    public Quality quality;
    public int itemLevel;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        // The id is ignored here, while NGUI's InvGameItem keeps it as the base item id.
        this.baseItem = baseItem;
    }
}

public class InvDatabase : MonoBehaviour
{
    static readonly List<InvDatabase> databases = new List<InvDatabase>();
    public List<InvBaseItem> items = new List<InvBaseItem>();

    public static List<InvDatabase> list
    {
        get
        {
            databases.RemoveAll(d => d == null);
            return databases;
        }
    }

    void OnEnable()
    {
        if (!databases.Contains(this))
            databases.Add(this);
    }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items)
                if (item.id == id)
                    return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip(InvGameItem item)
    {
        return Replace(item.baseItem.slot, item);
    }

    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        // NGUI refuses Slot.None and logs no equip. This stub stores an item under None too and
        // logs each equip.
        if (item != null && item.baseItem.slot != slot)
            return item;
        InvGameItem previous = GetItem(slot);
        items[slot] = item;
        if (item != null)
            Debug.Log("Equipped " + item.baseItem.name + " (" + item.quality + ", level " + item.itemLevel + ")");
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return items.TryGetValue(slot, out item) ? item : null;
    }
}
