/// <summary>
/// Holds a maximum and a current hit-point value, with no logic.
/// </summary>
public class BloodPoolData
{
    public int MaxHp;
    public int currentHp;
}
