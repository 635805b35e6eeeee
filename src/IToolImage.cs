/// <summary>
/// Image holding an IToolVO Value, with UpdateImage to redraw it.
/// </summary>
public interface IToolImage
{
	IToolVO Value
	{
		get;
		set;
	}

	void UpdateImage();
}
