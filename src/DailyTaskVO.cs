/// <summary>
/// Holds one task's progress, target and reward flags, copied from a ProtoDailyRecord.
/// </summary>
public class DailyTaskVO
{
    public int id;
    public int curr_value;
    public int value;
    public int has_reward;
    public int is_over;
}
