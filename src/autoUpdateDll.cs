// The project's own holder, in the update scene, of the widgets the update shows (set in the scene).
using UnityEngine;

public class autoUpdateDll : MonoBehaviour
{
	public UISlider progressBar;
	public UILabel proLabel;
	public UILabel currentLoadingLabel;
}
