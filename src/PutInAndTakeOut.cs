/*
 * A singleton quantity dialog for moving an item. showWindow stores the item, the notification
 * name and the mode, then runs setUI a tenth of a second later to fill the widgets that OnStart
 * built. The plus, minus and batch buttons keep the amount between 1 and the item's count. Confirm
 * sends the item's index, its id and the chosen count as a Hashtable under the stored notification
 * name, then closes the dialog. isSingleItem lets a caller skip the dialog for a stack of one.
 */
using System.Collections;
using AssemblyCSharp;
using UnityEngine;

public class PutInAndTakeOut : Window
{
    //放入, 取出

    private bool isTakeOut;
    /// <summary>
    /// The notification name is sent on confirm and is supplied by the caller, so the same dialog
    /// serves different actions.
    /// </summary>
    private string noticeConst;
    /// <summary>
    /// Selects the compact layout without a title or description, and also turns the batch button
    /// into a fill-to-maximum button.
    /// </summary>
    private bool noTitleAndDes = false;
    /// <summary>
    /// Created lazily by getInstance.
    /// </summary>
    public static PutInAndTakeOut instance;

	private UISprite titleBg;
    private UILabel titleLabel;
    private UISprite bgSprite;
    private UISprite bgImage;
    private ToolImage itemImage;
    private UISprite cutoffRule;
    private UILabel desLabel;
    private UILabel itemNameText;
    private UILabel lbltakeOutNum;

    private NumTextInput numInput;
    private ToolVO data;
    private CustomInlayButton add ;
    private CustomInlayButton reduce;
    private Button batchAdd;
    /// <summary>
    /// Indexes titles and operates, so it must be 0, 1 or 2.
    /// </summary>
    private int operateType;
    /// <summary>
    /// Both arrays are filled when the component is created, so they use the localized strings that
    /// are current at that moment.
    /// </summary>
    private string[] titles = new string[]{LanUtil.getValue(110034), LanUtil.getValue(110107), LanUtil.getValue(110033)};
	private string[] operates = new string[]{LanUtil.getValue(110078), LanUtil.getValue(108033), LanUtil.getValue(108034)};
    /// <summary>
    /// The layout and the title text are fixed when OnStart runs; later changes to noTitleAndDes or
    /// operateType do not rebuild them.
    /// </summary>
    protected override void OnStart()
    {
        setBGStyle("defaultBaseboard0");
        initUI();
        z = -700;
        
        updateReaderQ(3410);
    }

    private void initUI()
    {
        if(!noTitleAndDes) intiUIwithTitleDesc();
        else intiUIwithoutTitleDesc();
    }

    /// <summary>
    /// Taller layout with a title bar and a description; here the batch button adds 10 to the
    /// amount.
    /// </summary>
    void intiUIwithTitleDesc()
    {
        setSize(340, 406);

        titleBg = UICreate.createUISprite(content, "titleBg7", 170, 20);
        titleBg.name = "titleBg";
        titleBg.depth = 0;
        titleBg.SetDimensions(300, 30);

        // titles[operateType] picks the heading, so operateType must be 0 to 2.
        titleLabel = UICreate.createLabel(content, titles[operateType], 135, 20, 100, 30, 20);
        titleLabel.name = "titleLabel";
        titleLabel.depth = 1;

        bgSprite = UICreate.createUISprite(content, "defaultBaseboard10", 170, -138);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        bgSprite.SetDimensions(300, 276);


        // A plain GameObject gets content's layer and parent so the image renders together with
        // the rest of the dialog.
        GameObject itemImageContainer = new GameObject();
        itemImage = itemImageContainer.AddComponent<ToolImage>();
        itemImage.name = "itemImage";
        itemImageContainer.layer = content.layer;
        itemImageContainer.transform.parent = content.transform;
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(72, -48, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;

        itemNameText = UICreate.createLabel(content, "", 125, -40, 100, 30, 20);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        // The localized format string is filled with operates[operateType] as the action word.
        lbltakeOutNum = UICreate.createYellowLabel(content, string.Format(LanUtil.getValue(110108), operates[operateType]), 111, -210, 100, 30, 20);      //取回数量
        lbltakeOutNum.effectStyle = UILabel.Effect.None;
        lbltakeOutNum.depth = 3;

        cutoffRule = UICreate.createUISprite(content, "cutoffRule", 170, -96);
        cutoffRule.depth = 1;
        cutoffRule.name = "cutoffRule";
        cutoffRule.SetDimensions(270, 2);

        desLabel = UICreate.createYellowLabel(content, "", 35, -122, 100, 30, 20);
        desLabel.pivot = UIWidget.Pivot.TopLeft;
        // ResizeHeight lets a long description grow downward from the top-left pivot instead of
        // being cut off.
        desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        desLabel.SetDimensions(275, 20);
        desLabel.name = "desLabel";
        desLabel.depth = 1;

        bgImage = UICreate.createUISprite(content, "defaultBaseboard6", 170, -185);
        bgImage.depth = 1;
        bgImage.name = "bgImage";
        bgImage.SetDimensions(290, 170);

        // All three amount buttons share OnNumBtnClick, which tells them apart by GameObject name,
        // so the names add, reduce and batchAdd must stay as they are.
        add = UICreate.createCustomInlayButton(content, "add", "plus", "plus", "", 192, -245, new UIEventListener.VoidDelegate(OnNumBtnClick), "MyUISettings", true);
        add.setSize(35, 35);
        add.setDepth(2);
        // clampInputValue is passed as the input's callback.
        numInput = UICreate.CreateNumTextInput(content, "numInput", 92, 25, 77, -245, new VoidCallback(clampInputValue));
        numInput._depth = 2;
        // The field's own maximum is 999; the limit of the item's count is applied separately by
        // clampInputValue.
        numInput.setMax(999);

        reduce = UICreate.createCustomInlayButton(content, "reduce", "reduce", "reduce", "", 52, -245, new UIEventListener.VoidDelegate(OnNumBtnClick), "MyUISettings", true);
        reduce.setSize(35, 35);
        reduce.setDepth(2);
        batchAdd = UICreate.createButton(content, LanUtil.getValue(100929), 262, -245, 90, 40, 18);
        batchAdd.name = "batchAdd";
        batchAdd.onClick = OnNumBtnClick;
        batchAdd.setSize(90, 35);
        batchAdd.styleName = "Button2";
        batchAdd.setDepth(2);


        Button btnConfirm = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
        btnConfirm.setText (LanUtil.getValue (105702));
        btnConfirm.setLocation(170, -310, -10);
        btnConfirm.onClick = onBtnClick;

    }

    /// <summary>
    /// Compact layout without a title or description; the batch button reads MAX and fills in the
    /// whole count.
    /// </summary>
    void intiUIwithoutTitleDesc()
    {
        setSize(340, 301);

        bgSprite = UICreate.createUISprite(content, "defaultBaseboard10", 170, -69);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        bgSprite.SetDimensions(303, 206);


        GameObject itemImageContainer = new GameObject();
        itemImage = itemImageContainer.AddComponent<ToolImage>();
        itemImage.name = "itemImage";
        itemImageContainer.layer = content.layer;
        itemImageContainer.transform.parent = content.transform;
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(72, -15, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;

        itemNameText = UICreate.createLabel(content, "", 125, 10, 100, 30, 20);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        lbltakeOutNum = UICreate.createLabel(content, string.Format(LanUtil.getValue(110108), operates[operateType]), 111, -96, 100, 30, 20);      //取回数量
        lbltakeOutNum.effectStyle = UILabel.Effect.None;
        lbltakeOutNum.depth = 3;

        cutoffRule = UICreate.createUISprite(content, "cutoffRule2", 170, -61);
        cutoffRule.width = 270;
        cutoffRule.height = 3;
        cutoffRule.name = "cutoffRule";
        cutoffRule.depth = 1;

        bgImage = UICreate.createUISprite(content, "defaultBaseboard6", 170, -118);
        bgImage.depth = 1;
        bgImage.name = "bgImage";
        bgImage.SetDimensions(290, 86);

        add = UICreate.createCustomInlayButton(content, "add", "plus", "plus", "", 192, -130, new UIEventListener.VoidDelegate(OnNumBtnClick), "MyUISettings", true);
        add.setSize(35, 35);
        add.setDepth(2);
        numInput = UICreate.CreateNumTextInput(content, "numInput", 92, 25, 77, -130, new VoidCallback(clampInputValue));
        numInput._depth = 2;
        numInput.setMax(999);

        reduce = UICreate.createCustomInlayButton(content, "reduce", "reduce", "reduce", "", 52, -130, new UIEventListener.VoidDelegate(OnNumBtnClick), "MyUISettings", true);
        reduce.setSize(35, 35);
        reduce.setDepth(2);
        batchAdd = UICreate.createButton(content, "MAX", 262, -130, 90, 40, 18);
        batchAdd.name = "batchAdd";
        batchAdd.onClick = OnNumBtnClick;
        batchAdd.setSize(90, 40);
        batchAdd.styleName = "Button2";
        batchAdd.setDepth(2);

        Button btnConfirm = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
        btnConfirm.setText (LanUtil.getValue (105702));
        btnConfirm.setLocation(170, -208, -10);
        btnConfirm.onClick = onBtnClick;
    }

    /**
     /// 点击数量变更按钮
     /// </summary>
     */
    void OnNumBtnClick(GameObject go)
    {

        // The clicked button is identified by its GameObject name.
        string tag = go.name;

        switch (tag)
        {
            case "add":
                // numInput.text is numeric, so += raises the amount rather than appending text.
                numInput.text += 1;
                break;
            case "reduce":
                numInput.text -= 1;
                // Going below 1 snaps the amount back to 1.
                if (numInput.text < 1)
                {
                    numInput.text = 1;
                }
                break;
            case "batchAdd":
                // In the compact layout the batch button jumps to the full count. Otherwise it
                // adds 10, so with 20 of 25 the amount becomes 30, and the check below cuts it to
                // 25.
                if(noTitleAndDes) numInput.text = data.counts;
                else numInput.text += 10;
                break;
        }

        // Any step past the stack size is cut back to data.counts.
        if (numInput.text > data.counts)
        {
            numInput.text = data.counts;
        }
        // A final clamp keeps the amount within 1..counts on every branch.
        clampInputValue();
    }

    /// <summary>
    /// For a stack of exactly one it sends the notification itself and returns true, so the caller
    /// can skip the dialog. Larger stacks return false and send nothing.
    /// </summary>
    public static bool isSingleItem(ToolVO data, string noticeConst)
    {
        if (data.counts == 1)
        {
            Hashtable hs = new Hashtable ();
            hs ["index"] = data.index;
            hs ["id"] = data.id;
            hs ["count"] = data.counts;
            AppFacade.getInstance ().SendNotification (noticeConst, hs);
            return true;
        }
        return false;
    }

    public void showWindow(ToolVO Value, string noticeConst, int operateType, bool noTitleAndDes = false)
    {
        // setUI is invoked after 0.1 seconds, which gives the widgets time to be created. Invoke
        // finds the method by its name, so renaming setUI would stop it from running without any
        // error.
        data = Value;
        show ();
        this.operateType = operateType;
        this.noticeConst = noticeConst;
        this.noTitleAndDes = noTitleAndDes;
        this.Invoke ("setUI", 0.1f);
    }

    private void setUI()
    {
        itemImage.Value = data;
        itemNameText.text = ToolUtil.getItemNameWithColor (data);
        // Every time the dialog opens, the amount starts at 1.
        numInput.text = 1;
        // desLabel exists only in the layout that has a description.
        if(desLabel != null) desLabel.text = data.des;
    }

    void onBtnClick(GameObject gameObject)
    {
        // An amount of 0 sends nothing and leaves the dialog open.
        if(numInput.text == 0){
            return;
        }

        Hashtable hs = new Hashtable ();
        hs ["index"] = data.index;
        hs ["id"] = data.id;
        // The count sent is the chosen amount, not the whole stack.
        hs ["count"] = numInput.text;
        AppFacade.getInstance ().SendNotification (noticeConst, hs);
        // The dialog closes as soon as the notification is sent.
        destroy();
    }

    void onCancelBtnClick(GameObject gameObject)
    {
        destroy();
    }

    void clampInputValue()
    {
        // Mathf.Clamp with bounds 1 and data.counts: for a count of 25, 0 becomes 1 and 40 becomes
        // 25.
        numInput.text = Mathf.Clamp(numInput.text, 1, data.counts);
    }

    public override void destroy()
    {
        // Buttons are disposed and then set to null, so a repeated destroy call skips them.
        if (add != null) { add.dispose(); add = null; }
        if (reduce != null) { reduce.dispose(); reduce = null; }
        if (batchAdd != null) { batchAdd = null; }

        base.destroy();

    }

    /// <summary>
    /// The first call creates the dialog on a new GameObject; later calls return that same
    /// component.
    /// </summary>
    public static PutInAndTakeOut getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<PutInAndTakeOut>();
            go.name = "FW_ApplyAndTakeOut";
        }
        return instance;
    }
}
