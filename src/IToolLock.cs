/// <summary>
/// Locks or unlocks a tool by id; isLock defaults to true, so a call with only an id locks.
/// </summary>
public interface IToolLock
{
	void toolLock(int id, bool isLock = true);
}
