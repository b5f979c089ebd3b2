/// <summary>
/// One survival round's play log. A struct, since StageManager fills its field without creating it.
/// </summary>
public struct LogType
{
    public string orderCombination;
    public int orderLength;
    public int patterns;
    public float playTime;
    public int successOrNot;
}
