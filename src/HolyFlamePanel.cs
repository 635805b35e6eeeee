using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Info panel of the faction guard (holy flame) scene: its background and the scene name.
/// </summary>
public class HolyFlamePanel : FubenSidePanel
{
	void Start()
	{
		gameObject.name = "HolyFlamePanel";
		createTitleBoard();
	}
}
