/*
 * Runs the SDK splash. Start creates the SDK interface and, if the logo texture loads, shows it on
 * black for three seconds before calling ToAutoUpdate; without the texture it goes on at once.
 * ToAutoUpdate restores the skybox clear, loads the AutoUpdate scene and destroys this object.
 */
using UnityEngine;
using AssemblyCSharp;

public class SDKLogo : MonoBehaviour {

    public const string LogoFile = "loading/sdk_logo";

    public GameObject autoUpdate;
    public Camera curCamera;

    void Start()
    {
        autoUpdate = GameObject.Find("codeUpdate");
        curCamera = GameObject.Find("Camera").GetComponent<Camera>();
        SDKInterface.Create();
        Texture tex = Resources.Load<Texture>(LogoFile);
        if (null != tex)
        {
            curCamera.clearFlags = CameraClearFlags.SolidColor;
            curCamera.backgroundColor = Color.black;
            Invoke("ToAutoUpdate", 3f);
            float oriScale;
            // 横竖屏
            if ((float)Screen.width / Screen.height >= 1.5f)
            {
                oriScale = Screen.height / 640f;
            }
            else
            {
                oriScale = Screen.width / 960f;
            }
            transform.localScale = new Vector3(1 / oriScale, 1 / oriScale, 1 / oriScale);
            UITexture uiTexture = gameObject.AddComponent<UITexture>();
            uiTexture.mainTexture = tex;
            float scale = MainWinUtil.calWinScale(1136, 640, true, Screen.width, Screen.height);
            uiTexture.SetDimensions((int)(1136 * scale), (int)(640 * scale));
        }
        else
        {
            ToAutoUpdate();
        }
    }

    public void ToAutoUpdate()
    {
        curCamera.clearFlags = CameraClearFlags.Skybox;
        Application.LoadLevel("AutoUpdate");
        Destroy(gameObject);
    }

}
