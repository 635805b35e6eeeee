// The project's own login panel of the login scene: loads the login atlas, then signs in through the platform SDK (again on a click on its button).
using UnityEngine;
using AssemblyCSharp;

public class Loginregister : MonoBehaviour
{
	/// <summary>
	/// Atlas of the login scene (server list, announcement).
	/// </summary>
	public static UIAtlas atlas;

	private UISprite btnLogin;

	void Start ()
	{
		if (atlas == null)
			LoadManager.getInstance ().LoadModuleResource (UrlManager.ModelPath ("loginregister", "uiatlas"), onAtlasLoaded, null, onAtlasError);
		else
			initUI ();
	}

	private void onAtlasLoaded (LoadParam param)
	{
		atlas = param.uiatlas;
		initUI ();
	}

	private void onAtlasError (LoadRequest request)
	{
		initUI ();
	}

	private void initUI ()
	{
		btnLogin = UICreate.createUISprite (gameObject, "login", 0, -155, onLogin, atlas);
		btnLogin.name = "btnLogin";
		SDKInterface.Login ();
	}

	private void onLogin (GameObject g)
	{
		SDKInterface.Login ();
	}

	void Update ()
	{
		LoadManager.getInstance ().OnFrame ();
	}
}
