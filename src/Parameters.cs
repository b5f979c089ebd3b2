/*
 * Holds five PatternType values set in the Unity inspector, each under its own field.
 */
using UnityEngine;

public class Parameters : MonoBehaviour {
    public PatternType vertical;
    public PatternType horizontal;
    public PatternType reverse;
    public PatternType clockWise;
    public PatternType counterClockWise;
}
