/// <summary>
/// One condition of a task: its index, the progress made, the target value, and from the config
/// the condition type ("kill", "collect", ...) and its logo.
/// </summary>
public class NodeValue
{
	public int index;
	public int progress;
	public int value;
	public string type;
	public string logoSrc;

	public NodeValue (int index, int progress, int value)
	{
		this.index = index;
		this.progress = progress;
		this.value = value;
	}
}
