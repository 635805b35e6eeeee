/// <summary>
/// Reports cooldown progress for an id as a percent, the remaining time and the total time.
/// </summary>
public interface ICoolDown
{
	void notifyCooling(string id, int percent, int remainTime, int totalTime);
}
