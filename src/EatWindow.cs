using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The window of the bottles to drink, opened by its module key; the project names no request or
/// data of its own for it, so it shows only its frame and title.
/// </summary>
public class EatWindow : Window
{
	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "EatWindow";
	}
}
