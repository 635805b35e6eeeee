/*
 * Newbie button contract: settable width and height, plus a read-only owning Unity GameObject.
 */
using UnityEngine;

public interface INewBieButton
{
	int width
	{
		get;
		set;
	}

	int height
	{
		get;
		set;
	}

	GameObject owner
	{
		get;
	}
}
