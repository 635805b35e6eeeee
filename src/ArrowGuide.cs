/*
 * Shows a guide bubble on a loaded effect. Start loads the effect, and when its callback fires,
 * onComplete builds a background sprite and a text label inside the effect's first child. It then
 * replays the last showLeft or showRight request. Text and side set before the effect has loaded
 * are kept in msg and align and applied at that point.
 */
using UnityEngine;

public class ArrowGuide : MonoBehaviour {
    private UIEffect effect;
    private UILabel label;
    private UISprite bg;
    private string msg;
    private int align = 1;
    void Start () {
        effect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_DJ", "effects/newbie"), 0, 0, 0);
        effect.callBack = onComplete;

	}

    void onComplete()
    {
        Transform label_process = effect.content.transform.GetChild(0);    // 找出特效里的对话框
        // The child's own mesh is hidden so only the sprite and label built below are visible.
        label_process.GetComponent<MeshRenderer>().enabled = false;
        label_process.localScale = Vector3.one;
        
        bg = UICreate.createUISprite(label_process.gameObject, "guide_bg", 0, 0, null, null);
        bg.depth = 6;
        bg.SetDimensions(230, 75);
        bg.transform.localPosition = Vector3.zero;

        label = UICreate.createLabel(label_process.gameObject, "", 0, 0, 190, 70, 22);
        label.depth = 7;
        label.pivot = UIWidget.Pivot.Center;
        label.transform.localScale = new Vector3(-1, 1, 1);
        // Replays a request made before the label existed. align starts at 1, so the bubble uses
        // the left layout if neither show method was called.
        if(align == 1)
            showLeft(msg);
        else
            showRight(msg);

    }

    public void showLeft(string txt)
    {
        msg = txt;
        align = 1;
        // Until onComplete has built label and bg, only the text and side are stored; nothing
        // moves until onComplete calls back in here.
        if (label == null)
            return;
        
        label.text = txt;
        label.transform.localPosition = new Vector3(-17, 0, 0);
        bg.transform.localScale = new Vector3(-1, 1, 1);
        // Adds to the current position rather than setting it, so each call that gets past the
        // null check moves the guide another 150 units.
        transform.localPosition += new Vector3(150, 0, 0);
    }

    public void showRight(string txt)
    {
        msg = txt;
        align = 2;
        if (label == null)
            return;
        label.text = txt;
        label.transform.localPosition = new Vector3(17, 0, 0);
        bg.transform.localScale = new Vector3(1, 1, 1);
        transform.localPosition += new Vector3(-170, 0, 0);
    }
	

}
