using UnityEngine;

/// <summary>
/// Base of the controls the newbie guide can point at: the guide reads the object and its size.
/// </summary>
public class NewBieButton : MonoBehaviour, INewBieButton
{
	private int _width;
	private int _height;

	public virtual int width {
		get { return _width; }
		set { _width = value; }
	}

	public virtual int height {
		get { return _height; }
		set { _height = value; }
	}

	public virtual GameObject owner {
		get { return gameObject; }
	}
}
