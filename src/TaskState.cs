/// <summary>
/// Task states as the NPC talk and task cells name them, in TaskConfig's numbers: 1 can be
/// accepted, 3 in progress, 4 can be delivered.
/// </summary>
public class TaskState
{
	public const int UNACCEPT = TaskConfig.UNACCEPT;
	public const int OnAccept = TaskConfig.UNACCEPT;
	public const int UN_COMPLETE = TaskConfig.ACCEPTED;
	public const int OnGet = TaskConfig.ACCEPTED;
	public const int COMPLETED = TaskConfig.DELIVER;
}
