using UnityEngine;

/// <summary>
/// An inspector binding, as NGUI's button onClick: a click calls the method on the target, or on
/// the first component of this object that has it, with the argument or the click's value.
/// </summary>
public class Click : MonoBehaviour
{
    public Component target;
    public string method;
    public object argument;

    void OnClick(string value)
    {
        Component receiver = target;
        foreach (Component c in gameObject.GetComponents())
            if (receiver == null && Engine.Has(c, method) && !(c is Click))
                receiver = c;
        Engine.Call(receiver, method, argument ?? value);
    }
}
