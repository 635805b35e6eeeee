/// <summary>
/// Task sub types beyond TaskConfig's ring sub types (306 to 312).
/// </summary>
public class TaskSubType
{
	public const int GUIDE = 313;
	public const int CALL_LUIGUO = 314;
}
