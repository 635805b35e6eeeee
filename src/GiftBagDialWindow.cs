using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The gift bag dial, opened by its module key; the project names no request or data of its own
/// for it, so it shows only its frame and title.
/// </summary>
public class GiftBagDialWindow : Window
{
	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "GiftBagDial";
	}
}
