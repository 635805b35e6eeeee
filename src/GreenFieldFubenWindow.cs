/*
 * Builds a 978 by 510 introduction window for a field fuben with backdrops, a preview image, two
 * description texts and a row of item icons. Its enter button sends the sEnterFieldFuben
 * notification and then closes the window.
 */
using AssemblyCSharp;
using UnityEngine;

public class GreenFieldFubenWindow:Window
{
    private Image img;
    private UILabel lblDesc;
    private Button btnGo;
    protected override void OnStart()
    {
        setSize(978, 510);
        initUI();
    }
    
    private void initUI()
    {
        UISprite bg1 = UICreate.createUISprite(content, "defaultBaseboard3", 242, -161, null);
        bg1.SetDimensions(410, 280);
        UISprite bg2 = UICreate.createUISprite(content, "defaultBaseboard2", 620, -161, null);
        bg2.SetDimensions(334, 280);
        UISprite bg3 = UICreate.createUISprite(content, "defaultBaseboard3", 411, -385, null);
        bg3.SetDimensions(750, 151);
        // The image is parented to the window's game object rather than content, at the same x as
        // the left backdrop.
        img = UICreate.create<Image>(base.gameObject, 242, -210, 0);
        img.setSize(407,276);
        img.enable = false;
        img.Url = UrlManager.GetImagesPath("fuben/50101.jpg");
        lblDesc = UICreate.createLabel(base.gameObject, LanUtil.getValue("102359"), 463, -141, 100, 30, 20);
        lblDesc.spacingY = 3;
        lblDesc.effectStyle = UILabel.Effect.None;
        UILabel lblDes = UICreate.createLabel(base.gameObject, LanUtil.getValue("102360"), 48, -380, 100, 30, 20);
        lblDes.effectStyle = UILabel.Effect.None;
        btnGo = UICreate.createButton(base.gameObject, LanUtil.getValue("102361"), 728, -477, 125, 60, 24);
       
        btnGo.onClick = onEnter;
        // Item ids for the preview row; MoreUtil.PackVo turns each into a ToolVO.
        int[] idList = { 201201014, 207000007,201203002,201203003,201205000,201205001,201100000 };
        for (int i = 0; i < idList.Length; i++)
        {
            ToolVO vo = new ToolVO();
            vo = MoreUtil.PackVo(idList[i].ToString());
            ToolImage ti = UICreate.create<ToolImage>(content, 0, 0, 0);
            ti.Value = vo;
            ti.cellType = CellType.Cell_Prop;
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            // Icons sit 80 apart starting at x 81, so the seven ids land at 81, 161 and so on up
            // to 561, in one row at y -393.
            ti.setLocation(81 + i * 80, -393, 0);
        }
    }

    private void onEnter(GameObject g)
    {
        AppFacade.getInstance().SendNotification("sEnterFieldFuben");
        destroy();
    }
}
