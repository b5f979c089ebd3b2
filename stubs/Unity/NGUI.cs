// Stand-in for the NGUI widgets the game uses (UIWidget, UISprite, UILabel, UIAtlas, tweens,
// NGUITools, UIItemSlot). Nothing is drawn: widgets keep their values and tweens set them at once.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width;
    public int height;

    public float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISpriteData
{
    public string name;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}

public class TweenAlpha : MonoBehaviour
{
    /// <summary>
    /// Sets the alpha at once and ignores duration, unlike NGUI, whose TweenAlpha.Begin adds a
    /// tween that fades over that time and returns it.
    /// </summary>
    public static void Begin(GameObject go, float duration, float alpha)
    {
        go.GetComponent<UIWidget>().alpha = alpha;
    }
}

public class TweenColor : MonoBehaviour
{
    /// <summary>
    /// The color likewise changes at once here, where NGUI tweens it over duration.
    /// </summary>
    public static void Begin(GameObject go, float duration, Color color)
    {
        go.GetComponent<UIWidget>().color = color;
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        Engine.building = true;
        GameObject go = prefab.Clone(parent.transform);
        Engine.building = false;
        go.SetActive(true);
        Engine.WakeTree(go);
        return go;
    }

    public static int RandomRange(int min, int max)
    {
        return Random.Range(min, max + 1);
    }
}

public abstract class UIItemSlot : MonoBehaviour
{
    static InvGameItem draggedItem;
    public UILabel label;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    internal static void Reset() { draggedItem = null; }

    void OnClick()
    {
        draggedItem = Replace(draggedItem);
        Debug.Log("Holding " + (draggedItem == null ? "nothing" : draggedItem.baseItem.name));
    }

    void Update()
    {
        InvGameItem item = observedItem;
        label.text = item == null ? "" : item.baseItem.name;
    }
}
