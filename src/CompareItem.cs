/// <summary>
/// One entry of the resource-update list.
/// </summary>
public class CompareItem
{
    public string ItemName;
    public string OldValue;
    public bool IsUpdateOver;
    public int FileSize;

    /// <summary>
    /// An entry needs updating until its update is over.
    /// </summary>
    public bool NeedUpdate
    {
        get { return !IsUpdateOver; }
    }
}
