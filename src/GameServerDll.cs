// The project's own holder, on the login scene's server list, of the objects and settings the scene sets on it.
using UnityEngine;

public class GameServerDll : MonoBehaviour
{
	public GameObject loginPanel;
	public GameObject rolePanel;
	public GameObject tipLbl;
	public UISprite btnStart;
	public UISprite btnBack;
	public string agent = "test";
	public string account = "acc";
	public string key = "YOUR_SIGN_KEY";
}
