using UnityEngine;

/// <summary>
/// Item icon of a prize or a slot that may be locked (LockTool); without needBoxCollider it
/// takes no clicks.
/// </summary>
public class LockImage : ToolImage
{
	public bool needBoxCollider = true;

	protected override void createChildren ()
	{
		base.createChildren ();
		boxCollider.enabled = needBoxCollider;
	}
}
