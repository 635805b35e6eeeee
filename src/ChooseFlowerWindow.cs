/*
 * Builds a fixed-size window with a title and three flower cells in a row, each given an item id
 * and a price of 9, 99 or 999.
 */
using ProtoBuf;
using Proto;
public class ChooseFlowerWindow : Window {
    protected override void OnStart() {
        InitUI();
    }
    public override void destroy()
    {
        // Makes the rank panel's model visible when this window closes; the null check lets the
        // window close when no rank panel instance exists.
        if (RankModelPanel.instance != null) RankModelPanel.instance.SetModelVisible(true);
        base.destroy();
    }
    private void InitUI()
    {
        this.setSize(823, 469);
        UICreate.createUISprite(content, "titleBg1", 412, 6).SetDimensions(314, 30);
        UICreate.createLabel(content, LanUtil.getValue(110379), 313, 4, 200, 30, 20).fontSize = 22;
        GiveFlowerCell item1 = UICreate.create<GiveFlowerCell>(content, 149, -148);
        item1.setValue(200001004);
        item1.price = 9;
        GiveFlowerCell item2 = UICreate.create<GiveFlowerCell>(content, 412, -148);
        item2.setValue(200001005);
        item2.price = 99;
        GiveFlowerCell item3 = UICreate.create<GiveFlowerCell>(content, 674, -148);
        item3.setValue(200001006);
        item3.price = 999;
        base.bg.spriteName = "defaultBaseboard2";
    }
}
