/*
 * Draws one cell of the scratch card: a clickable background, a centred text label and, for
 * already revealed records, an item image. SetData must be called first. It builds the background
 * and label through InitUI and then picks a look by type. Only type 0 reacts to clicks, sending
 * sScratchPrize with the cell's GameObject name as the slot number, sometimes after a cost
 * confirmation popup. The three lists record every created widget so destroyItem can remove them
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class scratchLotteryItem : MonoBehaviour
{
    private UIAtlasSimpleBg BG;
    private UILabel contentLabel;
    private ToolVO VO;

    private List<UIAtlasSimpleBg> BGList = new List<UIAtlasSimpleBg>();
    private List<UILabel> contentList = new List<UILabel>();
    private List<ToolImage> imageList = new List<ToolImage>();

    void Start()
    {
        
    }
    private void InitUI()
    {
        BG = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("scratchCard", "ScratchArea0", "uiatlas"), 0, 0, 1, 1);
        BG.SetDimensions(125, 95);
        BG.depth = 3;
        // A collider sized to the background makes the whole 125 by 95 area clickable through
        // UIEventListener; SetData disables it for types 1 to 3.
        var tr = BG.gameObject.AddComponent<BoxCollider>();
        tr.size = new Vector3(125, 95);
        UIEventListener.Get(tr.gameObject).onClick = onBtnClick;
        // Each InitUI call adds another background and label, so these lists can hold several;
        // destroyItem destroys every entry.
        BGList.Add(BG);

        contentLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(112208), 0, 0, 100, 30, 20);
        contentLabel.color = Color.black;
        contentLabel.depth = 5;
        contentLabel.name = "contentLabel";
        contentLabel.fontSize = 24;
        contentLabel.pivot = UIWidget.Pivot.Center;
        contentLabel.transform.localPosition = new Vector3(0, 0);
        contentList.Add(contentLabel);      
    }

    /// <summary>
    /// Adds an image cell that displays VO; SetData calls it only for type 1, after VO has been
    /// stored.
    /// </summary>
    private void item()
    {
        var aaa = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
        aaa.name = "itemImage";
        aaa.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        aaa.setLocation(0, 0, 0);
        aaa.ShowSingleGrid = false;
        aaa.cellType = CType.ITEM;
        aaa.setPackImageDepth(3);
        aaa.Value = VO;
        imageList.Add(aaa);
    }

    public void destroyItem()
    {
        for (int i = 0; i < imageList.Count; i++)
            GameObject.Destroy(imageList[i].gameObject);
        imageList.Clear();
        for (int i = 0; i < BGList.Count; i++)
            GameObject.Destroy(BGList[i].gameObject);
        for (int i = 0; i < contentList.Count; i++)
            GameObject.Destroy(contentList[i].gameObject);
        BGList.Clear();
        contentList.Clear();
    }

    private void onBtnClick(GameObject go)
    {
        bool bTips;
        // Types other than 0 match no case, so clicking does nothing for them.
        switch(_type)
        {
            case 0:
            {
                // b_clickItem on the shared window gates clicks. Every path that sends a request
                // clears it, which blocks further clicks until something sets it again.
                if (!scratchCardWindow.instance.b_clickItem)
                    return;
                bTips = true;
                // If the OneScratch tip entry exists and is true, the request goes out directly.
                // If it is missing or false, the free count decides. For example, with
                // FreeShavePrize 0 and no entry, a popup shows the ShavePrizeGold cost, and only
                // its confirm callback sends the request.
                if (!NoMoreTipsWindow.tipsDic2.TryGetValue("OneScratch", out bTips) || !bTips)
                {
                    if (scratchCardWindow.instance.FreeShavePrize != 0)
                    {
                        // The GameObject name must be numeric; int.Parse throws on anything else.
                        AppFacade.getInstance().SendNotification("sScratchPrize", int.Parse(gameObject.name));
                        scratchCardWindow.instance.b_clickItem = false;
                    }
                    else
                    {
                        NoMoreTipsWindow.boxShow = true;
                        NoMoreTipsWindow.showPopup("OneScratch", string.Format(LanUtil.getValue(112212), scratchCardWindow.instance.ShavePrizeGold), () =>
                        {
                            AppFacade.getInstance().SendNotification("sScratchPrize", int.Parse(gameObject.name));
                            scratchCardWindow.instance.b_clickItem = false;
                        }
                        , null, LanUtil.getValue(100205), "");
                    }
                }
                else
                {
                    AppFacade.getInstance().SendNotification("sScratchPrize", int.Parse(gameObject.name));
                    scratchCardWindow.instance.b_clickItem = false;
                }
                break;
            }
               
        }

    }

    private int _type = 0;

    /// <summary>
    /// InitUI runs first so the label and background exist before the switch changes them; VO is
    /// stored before item() reads it.
    /// </summary>
    public void SetData(ToolVO vo,int type)
    {
        InitUI();
        VO = vo;
        _type = type;
        switch (type)
        {
            case 1://来自刮奖记录，已刮开
                contentLabel.text = "";
                contentLabel.gameObject.SetActive(false);
                // Recorded cells are display only, so their click area is switched off.
                BG.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                BG.Url = UrlManager.ModuleAtlasPath("scratchCard", "ScratchArea4", "uiatlas");
               
                item();
                break;
            case 2://来自刮奖记录，未刮开，需等待
                contentLabel.gameObject.SetActive(true);
                contentLabel.text = LanUtil.getValue(112208);
                BG.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                BG.Url = UrlManager.ModuleAtlasPath("scratchCard", "ScratchArea4", "uiatlas");
                break;
            case 3://刮少了时的提示
                contentLabel.gameObject.SetActive(true);
                contentLabel.text = LanUtil.getValue(112209);
                BG.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                BG.Url = UrlManager.ModuleAtlasPath("scratchCard", "ScratchArea4", "uiatlas");
                break;
            // Type 0 and any unlisted type keep the collider enabled and show the unscratched
            // background.
            default:
                contentLabel.text = "";
                contentLabel.gameObject.SetActive(false);
                BG.Url = UrlManager.ModuleAtlasPath("scratchCard", "ScratchArea0", "uiatlas");
                break;
        }
    }
    public void setLocation(float x, float y, float z = 0)
    {
        gameObject.transform.localPosition = new Vector3(x, y, z);
    }
}
