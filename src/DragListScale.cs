/*
 * Rescales an NGUI panel so its clipping area follows the screen's aspect. Start records the
 * screen height (vertical) or width (horizontal) into size and runs SetPanel 0.1 seconds later.
 * SetPanel detaches the object and its first child, gives the object a uniform scale taken from
 * its own y or x scale, reattaches both, and then widens the clip range.
 */
using UnityEngine;

public class DragListScale : MonoBehaviour {

    public enum ScreenDirection
    {
        horizontal = 0,
        vertical = 1,
    }

    public ScreenDirection screenDirection = ScreenDirection.vertical; //根据什么来等比较的方向，vertical:垂直 horizontal：水平

    public float size = 1f;
    private Transform parent;
    private Transform child;
    private float ScaleSize;
    private float rateX;
    private float rateY;

    UIPanel PanelScript; //脚本
    //设置所需参数，默认赋值width,vertical
    void Start()
    {
        if (screenDirection == ScreenDirection.vertical)
        {
            size = Screen.height;
        }
        else
        {
            size = Screen.width;
        }
        Invoke("SetPanel", 0.1f); //利用延时定位(物体加载延时)
    }

    public void SetPanel()
    {
        parent = transform.parent;
        if (transform.childCount > 0) //防止此脚本在物体下没有子物体报错
        {
            child = transform.GetChild(0);
        }
        // A UIPanel must sit on the same object; it also receives a fresh depth from PopupUtil.
        PanelScript = GetComponent<UIPanel>();
        PanelScript.depth = PopupUtil.getNewDepth();

        // The first child is detached so its world scale does not follow the new scale.
        // Reattaching keeps world transforms, so the object ends up with a world scale of
        // ScaleSize.
        transform.parent = null;
        if (child != null) child.parent = null;
        //等比例系数设置，vertical以高度为标准
        if (screenDirection == ScreenDirection.vertical)
        {
            // Because size holds Screen.height, rateX is the aspect ratio. On 1280 by 720 it is
            // about 1.78, so a clip width of 400 becomes about 711. Horizontal mode leaves the
            // clip range unchanged.
            rateX = Screen.width / size;
            rateY = 1f;
            ScaleSize = transform.localScale.y;
        }
        else if (screenDirection == ScreenDirection.horizontal)
        {
            rateX = 1f;
            rateY = 1f;
            ScaleSize = transform.localScale.x;
        }
        transform.localScale = new Vector4(ScaleSize, ScaleSize, ScaleSize, ScaleSize);
        transform.parent = parent;
        if (child != null) child.parent = transform;
        PanelScript.clipRange = new Vector4(PanelScript.clipRange.x, PanelScript.clipRange.y, PanelScript.clipRange.z * rateX, PanelScript.clipRange.w * rateY);
    }
}
