/// <summary>
/// A pet's three souls (sky, earth, life) with their levels and values, and the result of the last
/// refining: whether it worked, which soul and by how much.
/// </summary>
public class PetSoulVO
{
	public int sky_soul;
	public int sky_value;
	public int earth_soul;
	public int earth_value;
	public int life_soul;
	public int life_value;
	public int refine_flag;
	public int soul_type;
	public int refine_value;
}
