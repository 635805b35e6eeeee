/// <summary>
/// Task types the NPC talk checks; MONTAGE is the ring (quartet) task with its progress alert.
/// </summary>
public class TaskType
{
	public const int MONTAGE = TaskConfig.QUARTET;
}
