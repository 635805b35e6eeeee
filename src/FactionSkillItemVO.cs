/// <summary>
/// A faction skill: its id and name, the next level to learn, that level's price, cost and
/// needed faction level, and the texts of the next and the current level.
/// </summary>
public class FactionSkillItemVO
{
	public string id;
	public string name;
	public int lv;
	public int moneyType;
	public int price;
	public int donateCost;
	public int factionLv;
	public string desc;
	public string currDesc;
}
