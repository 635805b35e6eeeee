/// <summary>
/// Holds one public string identifier and has no behavior.
/// </summary>
public class ItemVO
{
    public string ID;
}
