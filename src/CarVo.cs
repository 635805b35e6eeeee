/// <summary>
/// Holds one car's config values: name, index as type, health, cost and currency type.
/// </summary>
public class CarVo
{
    public string name;
    public int type;
    public int health;
    public int money;
    public int moneyType;
}
