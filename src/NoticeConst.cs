/// <summary>
/// Task notifications the NPC talk sends; TaskCommand turns each into a request.
/// </summary>
public class NoticeConst
{
	public const string C_ACCEPT_TASK = "sAcceptTask";
	public const string C_DELIVER_TASK = "sDeliverTask";
	public const string DRAMA_TASK_FINISH = "dramaTaskFinish";
	public const string NPC_GET_NPC_TASK_LIST = "sNpcTaskList";
}
