/// <summary>
/// Draggable image contract: a readable source tag and a write-only drag toggle.
/// </summary>
public interface IDragAbleImage
{
	string itemFrom
	{
		get;
		set;
	}

	bool dragAble
	{
		set;
	}
}
