/*
 * Shows an announcement popup. Start hides the server list, draws the frame and a draggable scroll
 * container, and waits for the container's onComplete. onComplete requests the notice JSON from
 * the center server, passing channel, server and program version, and initUI puts its content
 * field into a label inside the scroll area. Closing shows the server list again and destroys the
 * panel.
 */
using AssemblyCSharp;
using MiniJSON;
/*
 * 公告
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnnouncementPanel : MonoBehaviour
{
    ScrollContainer scroll;
    UILabel lblContent;

    void Start()
    {
        transform.parent.Find("serverListpanel2/gameObject").gameObject.SetActive(false);
        UICreate.createUISprite(gameObject, "bg3", 0, 0, atlas:Loginregister.atlas).SetDimensions(427, 555);
        UICreate.createUISprite(gameObject, "bg5", 0, -20, atlas: Loginregister.atlas).SetDimensions(393, 476);
        UICreate.createUISprite(gameObject, "bg7", 0, -20, atlas: Loginregister.atlas).SetDimensions(380, 456);
        UICreate.createUISprite(gameObject, "announcement_title", 0, 241, atlas: Loginregister.atlas).SetDimensions(310, 33);
        UICreate.createLabel(gameObject, "公告", -20, 240);
        UICreate.createUISprite(gameObject,"back_btn", 200, 270, onClose, atlas: Loginregister.atlas);
        scroll = UICreate.createScrollContainer(gameObject);
        scroll.setSize(372, 452);
        scroll.setLocation(-184, 200, 0);
        scroll.dragable = true;
        scroll.showBar(true);
        scroll.setDepth(5);
        scroll.onComplete = onComplete;
    }

    void onComplete(GameObject g)
    {
        LoadManager.getInstance().LoadJson(
            "http://" + ServerConfig.center_server + "/hhsy/center/api.php?" +
            "r=notice" +
           "&channel=" + ServerConfig.channel +
           "&server=" + ServerConfig.sign +
           "&version=" + AssemblyCSharp.Version.PROGRAM_VERSION,
            initUI

            );
    }

    void initUI( LoadParam param )
    {
        // Expects a JSON object with a content key; a non-object reply makes the cast yield null,
        // and a missing key throws in the dictionary lookup.
        Dictionary<string, object> _tempDic = Json.Deserialize(param.text) as Dictionary<string, object>;
        lblContent = UICreate.createNormalLabel(scroll.content.gameObject, "label", 0, 0);
        lblContent.width = 380;
        // A fixed width with ResizeHeight lets long notices grow downward, which gives the
        // container something to scroll.
        lblContent.overflowMethod = UILabel.Overflow.ResizeHeight;
        lblContent.text = _tempDic["content"].ToString();
        // Dragging is enabled only when the printed text is taller than 450, close to the 452-high
        // view set in Start; shorter text stays still.
        scroll.content.GetComponent<BoxCollider>().enabled = lblContent.printedSize.y > 450;
        scroll.setBarLocation(new Vector3(383, -226, 0));
    }

    void onClose(GameObject g)
    {
        transform.parent.Find("serverListpanel2/gameObject").gameObject.SetActive(true);
        Destroy(gameObject);
    }
}
