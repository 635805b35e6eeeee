/// <summary>
/// Career ids of PlayerData.career.
/// </summary>
public enum CareerEnum
{
	QingCang = 3
}
