/// <summary>
/// The scripted scenes' shared switch: whether the player may move while a scene plays.
/// </summary>
public class DramaControl
{
	public static DramaControl instance = new DramaControl();

	public bool canMove = true;

	public static DramaControl getInstance()
	{
		if (instance == null) instance = new DramaControl();
		return instance;
	}
}
