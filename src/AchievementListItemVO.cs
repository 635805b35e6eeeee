/// <summary>
/// An achievement: its id, its category, whether it is done (1) and its award state (0 none, 1 to
/// claim, 2 claimed).
/// </summary>
public class AchievementListItemVO
{
	public int id;
	public int type;
	public int is_done;
	public int award_status;
}
