/*
 * Drives the instrument seal screen: a horizontal list of five instrument cells, the selected
 * instrument's 3D model, its current and next-level seal properties, a progress bar, and the
 * material and currency cost of the next upgrade. OnStart builds every widget through InitUI and
 * then registers an InstrumentSealMediator. setData repaints all of them from one seal hashtable
 * and reloads the model only when the instrument type changes. The upgrade button sends
 * "sInstrumentSeal", sometimes only after a gold-cost confirmation popup, and setSeal stores the
 * reply through InstrumentUtil and runs setData again. destroy removes the mediator by name.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class InstrumentSealWindow : Window
{
		private SimpleBg bgSprite;
		private DragList dragList;
		private UILabel tipLabel;
		private UIAtlasSimpleBg force;
		private UILabel lblForce;
		private UILabel viewLb;
		private BoxCollider bc;
		private UIEventListener listener;
		private UIAtlasSimpleBg bg;
		UISprite proTitleBg;
		UILabel proTitleLabel;
        UILabel lblSealLv;
		UILabel currProLb;
		UILabel nextProLb;
		List<UISprite> arrowList;
        ProgressBar expBar;
        UILabel materialLabel;
        MoneyLabel moneyLabel;
        UILabel topLvlLabel;
        UILabel maxLvLabel;
        Button handleBtn;
        CheckBox autoUseBox;
        MoneyLabel goldLabel;
		/// <summary>
		/// Set to true just before the gold confirmation popup opens, so that sendHandleMsg, when
		/// called back from its OK button, sends auto_buy=1 even though the checkbox is clear.
		/// </summary>
		private bool isClickNoMore=false;
        Dictionary<string, object> config;
        /// <summary>
        /// Gold needed to cover missing material plus missing copper, rebuilt by UpdateMaterial on
        /// every refresh; a value above zero is what makes OnHandleClick ask for confirmation.
        /// </summary>
        int costGold = 0;
        int expValue;
        UILabel lblTip;
		GameObject instrument;
        /// <summary>
        /// Stays 0 until the first setData, which is how setData tells the first load apart from a
        /// later refresh; afterwards it holds the previous type, so the model is reloaded only on a
        /// real type change.
        /// </summary>
        int preType=0;
        int type = 1;
        int sealLv = 0;
        /// <summary>
        /// Instrument index captured from InstrumentUtil.SelectIndex in setData; setSeal reuses it
        /// to fetch the refreshed hashtable.
        /// </summary>
        int index=0;
        /// <summary>
        /// Zero-based quality, the hashtable's "quality" minus one, used to index
        /// InstrumentUtil.maxSealLv and the seal config.
        /// </summary>
        int qualityIndex = 0;
        /// <summary>
        /// True once the seal level reaches the cap; it hides the upgrade controls and turns
        /// sendHandleMsg into a no-op.
        /// </summary>
        bool maxLv;
		List<object> dataList=new List<object>();
        protected override void OnStart()
        {
				InitUI ();  
				setSize(978 , 510);
				AppFacade.getInstance().RegisterMediator(new InstrumentSealMediator(this));
			
		}

	private void InitUI ()
	{
		bgSprite =UICreate.createSimpleBg (gameObject, UrlManager.GetImagesPath("instrument/instrumentBg.png"),
                                           502, -328, 0, 0,0.0f);
		bgSprite.name="bgSprite";
		bgSprite.depth=0;

		dragList = new DragList (gameObject, new Vector4 (7, -184, 288, 474), 
            DragList.Horizontal,"dragList");
		dragList.setCell <InstrumentSealItem> (105, 250, 1, 1, 0);
        dragList.setLocation(165, -150, -1);
		dragList.isHorizontalPage=false;
		dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();

		
		viewLb = UICreate.createLabel (gameObject, "", 510, -115, 100, 30, 20);
		viewLb.pivot=UIWidget.Pivot.Center;
		viewLb.name = "viewLb";
		viewLb.fontSize = 24;
        viewLb.depth = 2;

        tipLabel=UICreate.createLabel(gameObject,"",353, -125,100,30,20);
        tipLabel.pivot = UIWidget.Pivot.Center;
		tipLabel.transform.localPosition=new Vector3(504,-125);
	    tipLabel.name="tipLabel";
        tipLabel.color = Color.red;
        tipLabel.depth = 5;
			
		bg = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("talisman", "promoteBg","uiatlas"), 
            814, -328, 308, 480, 0.0f);
        bg.depth = 1;
			
		force=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("artifact","force","uiatlas"),787,-115,1,1,0.0f);
        force.depth = 2;
			
		lblForce=UICreate.createLabel(gameObject,"", 830, -117, 100, 30, 20);
		lblForce.fontSize=28;
		lblForce.spacingX=2;
		lblForce.applyGradient = true;
		lblForce.gradientTop = new Color32(240, 232, 85, 255);
		lblForce.gradientBottom = new Color32(218, 141, 30, 255);
		lblForce.name="lblForce";
        lblForce.depth = 5;
			

		proTitleBg = UICreate.createUISprite(gameObject, "titleBg4", 0, 0,null,null);
		proTitleBg.transform.localPosition=new Vector3(830,-149,0);
	    proTitleBg.SetDimensions(250, 33);
        proTitleBg.depth = 2;
		proTitleBg.name="proTitleBg";

		proTitleLabel = UICreate.createColorLabel(gameObject, LanUtil.getValue(112020), 0, 0, 100, 30, 20);
		proTitleLabel.pivot = UIWidget.Pivot.Center;
		proTitleLabel.name = "proTitleLabel";
		proTitleLabel.fontSize = 22;
		proTitleLabel.effectStyle = UILabel.Effect.Shadow;
		proTitleLabel.transform.localPosition=new Vector3(825,-151);
		proTitleLabel.depth = 5;

			
        lblSealLv = UICreate.createLabel(gameObject, LanUtil.getValue(112021), 770, -185, 100, 30, 20);
        lblSealLv.name = "sealLv";
        lblSealLv.effectStyle = UILabel.Effect.None;
        lblSealLv.depth = 5;

		currProLb=UICreate.createLabel(gameObject,"", 0, 0, 100, 30, 20);
		currProLb.effectStyle=UILabel.Effect.None;
		currProLb.name="currProLb";
        currProLb.spacingY = 5;
        currProLb.pivot = UIWidget.Pivot.TopLeft;
		currProLb.transform.localPosition=new Vector3(667,-205);
        currProLb.depth = 5;

        nextProLb = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        nextProLb.color = Color.green;
        nextProLb.effectStyle=UILabel.Effect.None;
		nextProLb.name="nextProLb";
        nextProLb.spacingY = 5;
        nextProLb.pivot = UIWidget.Pivot.TopLeft;
		nextProLb.transform.localPosition=new Vector3(873,-205);
        nextProLb.depth = 5;

		lblTip = UICreate.createLabel(gameObject, LanUtil.getValue(112022), 750, -530, 100, 30, 20);
        lblTip.depth = 5;

        arrowList = new List<UISprite>();
        // Five hidden arrows, one per property row, stepped 25 units apart (the third sits at y =
        // -215 - 2*25 = -265); getNextPropertyStr shows one for each gain line it writes.
        for (int i = 0; i < 5; i++)
        {
            UISprite arrow = UICreate.createUISprite(gameObject, "up_arrow", 0, 0, null, null);
            arrow.transform.localPosition = new Vector3(861, -215 - i * 25, 0);
            arrow.SetDimensions(20, 22);
            arrow.depth = 3;
            arrow.name = "arrow_" + (i + 1);
            arrow.gameObject.SetActive(false);
            arrowList.Add(arrow);
        }
			
        expBar = UICreate.createProgressBar(gameObject);
        expBar.name="expBar";
        expBar.setSize(300, 28);
		expBar.setLocation(664, -322);
		expBar.styleName="ProgressBarGreen";
		expBar.setDepth(2);


        materialLabel = UICreate.createLabel(gameObject, "", 0,0,100, 30, 20);
        materialLabel.name = "materialText";
        materialLabel.transform.localPosition = new Vector3(752,-356,0);
        materialLabel.depth = 5;

        moneyLabel=UICreate.createMoneyLabel(gameObject,0,776,-385,-0.01f);
        moneyLabel.setDepth(5);
        moneyLabel.txtColor = "ffffff";

        handleBtn = UICreate.createButton(gameObject, LanUtil.getValue("112007"), 815, -450, 125, 60, 24);
        handleBtn.name = "handleBtn";
        handleBtn.setDepth(2);
		handleBtn.isCanContinueClick=true;
        handleBtn.onClick = OnHandleClick;


        topLvlLabel = UICreate.createLabel(gameObject, LanUtil.getValue("108415"), 40, -400, 100, 30, 20);
        topLvlLabel.name = "topLvlLabel";
        topLvlLabel.depth = 5;
        topLvlLabel.fontSize = 22;
        topLvlLabel.color = Color.red;
        topLvlLabel.gameObject.SetActive(false);

		maxLvLabel = UICreate.createLabel(gameObject, LanUtil.getValue("110959"),  760,-478,100, 30, 20);
        maxLvLabel.name = "maxLvLabel";
        maxLvLabel.depth=5;
        maxLvLabel.fontSize = 30;
		maxLvLabel.gameObject.SetActive(false);

        autoUseBox=UICreate.createCheckBox(gameObject,LanUtil.getValue ("100575"),713,-503);
        autoUseBox.name="autoUseBox";
        autoUseBox.setLabelColor (Color.white);	
        autoUseBox.onStateChange=onBoxChange;

        goldLabel = UICreate.createMoneyLabel(gameObject, 3, 776, -535, -0.01f);
        goldLabel.name = "goldLabel";
        goldLabel.txtColor = "ffffff";
        goldLabel.gameObject.SetActive(false);
        goldLabel.setDepth(5);
        // The info request is deferred because OnStart registers the mediator only after InitUI
        // returns, so a notification sent immediately would go out before the mediator is
        // registered.
        Invoke("sealInfo", 0.1f);

	}

	/// <summary>
	/// Load callback for loadModel: destroys the previous model first so only one stays parented to
	/// the window, then instantiates the prefab named by customParam (the srcId). It places the
	/// model by the type field as it stands when loading completes: type 2 goes deeper at z -350,
	/// type 5 sits at x 480, and every other type sits at x 500.
	/// </summary>
	void LoadMasterpieceComplete(LoadParam param)
	{
		if(instrument!=null)
       	    GameObject.Destroy(instrument);
		instrument = GameObject.Instantiate(param.assetbundle.Load( param.customParam.ToString(),typeof(GameObject))) as GameObject;
		instrument.transform.parent=gameObject.transform;
		instrument.name=param.customParam.ToString();
        instrument.transform.localScale = UnityEngine.Vector3.one;
        if(type==2)
		    instrument.transform.localPosition=new Vector3(480,-350,-350);
        else if(type==5)
          instrument.transform.localPosition=new Vector3(480,-350, - 200);
        else
          instrument.transform.localPosition=new Vector3(500,-350, -200);
        EffectUitl.resetShader(instrument.transform);
	}
	/// <summary>
	/// Ignores the state argument and reads autoUseBox.Selected directly. It stores the flag under
	/// "InstrumentSeal", which OnHandleClick later reads, and swaps the gold-cost label for the tip
	/// label.
	/// </summary>
	private void onBoxChange(bool state)
	{
	    NoMoreTipsWindow.tipsDic2["InstrumentSeal"]=autoUseBox.Selected;
		goldLabel.gameObject.SetActive(autoUseBox.Selected);
		lblTip.gameObject.SetActive(!autoUseBox.Selected);
	}
    public void setData(object obj)
    {
        Hashtable hash = obj as Hashtable;
		// First call: type is taken from the hashtable and the model is always loaded; on later
		// calls preType keeps the old type so the comparison below can skip a reload.
		if(preType==0){
		    preType=type=(int)hash["type"];
		    loadModel(type);
		}else{
		    preType=type;
            type = (int)hash["type"];
			if(preType!=type){
			    loadModel(type);
			}
		}
        index =InstrumentUtil.SelectIndex;
        qualityIndex =(int)hash["quality"]-1;
        sealLv = (int)hash["sealLv"];
		// Wraps the level in NGUI colour markup taken from QuasInt by quality; for example, sealLv
		// 3 yields "[colour]Lv.3[-]".
		string sealLvText=string.Format("[{0}]Lv."+sealLv.ToString()+"[-]", InstrumentUtil.QuasInt[(int)hash["quality"]]);
        lblSealLv.text=LanUtil.getValue(112021)+sealLvText;
        Hashtable shash =InstrumentUtil.getSealConfig(type, sealLv,qualityIndex);

        if (!InstrumentUtil.getActive(index))
        {
            tipLabel.gameObject.SetActive(true);
            int level = InstrumentUtil.getSmeltingActivate(type);
			// -1 and positive levels each pick their own message; for any other result the label
			// keeps whatever text it had from the last refresh.
			if(level==-1){
				tipLabel.text = LanUtil.getValue(112030);
			}else if (level > 0)
			{
				tipLabel.text = string.Format(LanUtil.getValue(112023), LanUtil.getValue("11203" + type), level);
			}
          
        }
        else
        {
            tipLabel.gameObject.SetActive(false);
        }
        int smeltLv = (int)hash["smeltLv"];

        lblForce.text = InstrumentUtil.GetSealForce(type, sealLv, InstrumentUtil.getAdditionals(index), qualityIndex).ToString("0");

		// All arrows are hidden first because getNextPropertyStr only switches arrows on, never
		// off.
		for(int i=0;i<arrowList.Count;i++){
			arrowList[i].gameObject.SetActive(false);
		}
        Dictionary<string, int> currDic = InstrumentUtil.getSealPropDic(type, sealLv, qualityIndex);
	
		currProLb.text = getPropertyStr(currDic);
        nextProLb.text = getNextPropertyStr(currDic, InstrumentUtil.getSealPropDic(type, sealLv + 1, qualityIndex));

        expBar.setMax(Convert.ToInt32(shash["totalProcess"]));
        // At the cap for this quality the bar is drawn full (total/total) rather than showing the
        // stored progress.
        if (sealLv >= Convert.ToInt32(InstrumentUtil.maxSealLv[qualityIndex]))
        {
            expBar.setValue(Convert.ToInt64( shash["totalProcess"]));
            expBar.setText(shash["totalProcess"] + "/" + shash["totalProcess"]);
        }
        else
        {
            expBar.setValue(Convert.ToInt64(hash["sealPro"]));
            expBar.setText(hash["sealPro"] + "/" + shash["totalProcess"]);
        }


        string itemId =shash["itemId"].ToString();
        int itemCost = Convert.ToInt32(shash["itemCost"]);
        int moneyCost = Convert.ToInt32(shash["moneyCost"]);
        UpdateMaterial(itemId, itemCost, moneyCost);

        // The cap here is read from maxSealLv entry 3, not from qualityIndex; when true, the bar,
        // checkbox, costs and button are hidden and the max-level label is shown.
        maxLv = (sealLv >= Convert.ToInt32(InstrumentUtil.maxSealLv[3]));

        maxLvLabel.gameObject.SetActive(maxLv);
		expBar.gameObject.SetActive(!maxLv);
        autoUseBox.gameObject.SetActive(!maxLv);
        moneyLabel.gameObject.SetActive(!maxLv);
        materialLabel.gameObject.SetActive(!maxLv);
        handleBtn.gameObject.SetActive(!maxLv);
		// The tip is shown only while upgrading is still possible and auto-buy is off, which keeps
		// it consistent with onBoxChange.
		lblTip.gameObject.SetActive(!maxLv&&!autoUseBox.Selected);

        // The list is rebuilt on every refresh with one cell per index 0 to 4, each tagged with
        // InstrumentUtil.getType of that index.
        List<object> cellList = new List<object>();
        for (int j = 0; j <5; j++)
        {
            Hashtable dataHash = new Hashtable();
            dataHash["type"] = InstrumentUtil.getType(j);
            dataHash["index"] = j;
            cellList.Add(dataHash);
        }
        dragList.setListData(cellList);
    }
	public void loadModel(int type)
	{
        string srcId =JsonUtil.getString( InstrumentUtil.getConfig(),type + ".srcId");
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId,"effects/instrument"), LoadMasterpieceComplete,
		    srcId,null,null,2);
	}

    /// <summary>
    /// Walks propStringList in order so the rows always come out in the same order. The first seven
    /// keys get one line each, labelled by text id 104902+i. From index 7 on, keys are read as
    /// pairs (i and i+1) and shown as one "min-max" line, with the caption switching once i passes
    /// 16; the pair consumes i+1 through the extra i++. An empty dictionary returns "". The
    /// trailing newline is cut off at the end.
    /// </summary>
    public string getPropertyStr(Dictionary<string, int> propDic)
    {
		if(propDic.Count==0)
			return "";
        string  propLines="";
		for (int i = 0; i < InstrumentUtil.propStringList.Count; i++) {
			Int32 value = 0;
			if(propDic.TryGetValue(InstrumentUtil.propStringList[i],out value)){
                
                if (i < 7)
                {
                    propLines += LanUtil.getValue(104902+i) + value + "\n";
                }
                else
                {
                    Int32 value1 = 0;
                    if (propDic.TryGetValue(InstrumentUtil.propStringList[i + 1], out value1))
                    {
                        string pairCaption = i > 16 ? LanUtil.getValue(112025) : LanUtil.getValue(112024);
                        propLines += LanUtil.getValue(112008+(type-1)) + pairCaption + value + "-" + value1 + "\n";
                        i++;
                    }

                }
			}
    
        }
		if(propLines!=""){
		    propLines = propLines.Substring(0, propLines.Length - 1);
		}
		return propLines;
    }

    /// <summary>
    /// Builds the green gain column that lines up row for row with getPropertyStr. At the cap for
    /// this quality it moves currProLb right to x 717 and returns "", so the current values fill
    /// the panel alone. Otherwise each key present in both dictionaries yields the difference: 100
    /// now and 120 next gives "+20", and a pair of 10/20 now and 15/28 next gives "+(5-8)". k
    /// advances once for each matched key and picks the arrow for that row.
    /// </summary>
    public string getNextPropertyStr(Dictionary<string, int> currDic, Dictionary<string, int> nextDic)
    {
        if (sealLv >= Convert.ToInt32(InstrumentUtil.maxSealLv[qualityIndex]))
        {
            currProLb.transform.localPosition = new Vector3(717, -205);
            return "";
        }
        else
        {
            currProLb.transform.localPosition = new Vector3(667, -205);
            string gainLines = "";
            int k = 0;
            for (int i = 0; i < InstrumentUtil.propStringList.Count; i++)
            {
                int value = 0;
                int value1 = 0;
                if (currDic.TryGetValue(InstrumentUtil.propStringList[i], out value) && nextDic.TryGetValue(InstrumentUtil.propStringList[i], out value1))
                {
                    if (i < 7)
                    {
                        gainLines += "+" + (value1 - value)+"\n";
                        arrowList[k].gameObject.SetActive(true);
                    }
                    else
                    {
 
                        int value11 = 0;
                        int value12 = 0;
                        if (currDic.TryGetValue(InstrumentUtil.propStringList[i + 1], out value11) && nextDic.TryGetValue(InstrumentUtil.propStringList[i + 1], out value12))
                        {
                            gainLines += "+(" + (value1 - value) + "-" + (value12 - value11) + ")\n";
                            arrowList[k].gameObject.SetActive(true); i++;
                        }
                    }
                    k++;
                }
            }
            if (gainLines != "")
            {
                gainLines = gainLines.Substring(0, gainLines.Length - 1);
            }
            return gainLines;
        }
     }
    /// <summary>
    /// Asks for confirmation only when auto-buy is off, gold would be spent, and no
    /// "InstrumentSeal" flag is stored as true. When the popup opens, the request is sent later
    /// from its OK callback. With auto-buy on or no gold cost, it sends at once.
    /// </summary>
    void OnHandleClick(GameObject go)
    {
		bool sentDirectly=false;
		if(!autoUseBox.Selected&&costGold>0){
            bool dontShowAgain = true;
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("InstrumentSeal", out dontShowAgain))
            {
                dontShowAgain = false;
            }
            if (!dontShowAgain)
            {
                isClickNoMore = true;
                NoMoreTipsWindow.boxShow = false;
                NoMoreTipsWindow.showPopup("InstrumentSeal", string.Format(LanUtil.getValue("100521"), costGold,
                        MoneyConfig.MONEY_TYPE_ARR[3]), new NoMoreTipsWindow.OKCallback(sendHandleMsg), null, LanUtil.getValue("100522"), LanUtil.getValue(105494));
            }
		}else{
			isClickNoMore=false;
            sendHandleMsg();
			sentDirectly=true;
		}
		// The button allows continuous clicking, so repeating is stopped whenever the message was
		// not sent directly or the cap is reached, which keeps a held press from firing behind the
		// popup.
		if(!sentDirectly||maxLv)
            handleBtn.StopContinueClick();
    }
    /// <summary>
    /// auto_buy is 1 when the checkbox is ticked or when the call comes from the confirmation popup
    /// (isClickNoMore), and 0 otherwise.
    /// </summary>
    private void sendHandleMsg()
    {
		if(maxLv)return;
        Hashtable param = new Hashtable();
        param["type"] = type;
		if(autoUseBox.Selected||isClickNoMore)
            param["auto_buy"]=1;
		else
            param["auto_buy"]=0;
        AppFacade.getInstance().SendNotification("sInstrumentSeal",param );
    }
    /// <summary>
    /// costGold is reset and then rebuilt. Missing material is priced at the item's goldPrice per
    /// missing unit: needing 5 with 2 in the bag at price 10 adds 30 gold. Then the gold for any
    /// missing copper is added. The Replace calls turn the "563311" colour code in the generated
    /// strings into white.
    /// </summary>
    public void UpdateMaterial(string itemId, int itemCost, int moneyCost)
    {
        costGold = 0;
        if (!ToolUtil.isEnoughMaterial(itemId, itemCost))
        {
            int lackCount = itemCost - PackListUtil.getInstance().getVoInBag(itemId).counts;
            costGold += PackListUtil.getInstance().getVoInBag(itemId).goldPrice * lackCount;
        }
        materialLabel.name=itemId;
		materialLabel.text = LanUtil.StringProfile(LanUtil.getValue(110391) + ToolUtil.makeMaterialString(itemId, itemCost,materialLabel,2).Replace("563311", "ffffff"));
        costGold += PackListUtil.GetLackCopperGold(moneyCost);
        moneyLabel.setText(MoneyConfig.makeMoneyString(moneyCost, 4, true, "563311").Replace("563311", "ffffff"));
        goldLabel.setText(MoneyConfig.makeMoneyString(costGold, 3, true, "563311").Replace("563311", "ffffff"));
    }
    /// <summary>
    /// Persists the server's new type, level and progress first so that getSealHash(index) returns
    /// the updated values for the repaint.
    /// </summary>
    public void setSeal(Proto.Proto51403803 msg)
    {
		InstrumentUtil.setSeal (msg.type, msg.lvl, msg.process);
		setData(InstrumentUtil.getSealHash(index));
    }

    /// <summary>
    /// Requests the seal data for the currently selected instrument; CancelInvoke makes sure no
    /// further scheduled calls run.
    /// </summary>
    void sealInfo()
    {
		AppFacade.getInstance().SendNotification("InstrumentSealInfo",InstrumentUtil.getSealHash(InstrumentUtil.SelectIndex));
        CancelInvoke("sealInfo");

    }

    /// <summary>
    /// Sends "sInstrumentInfo" on close only when InstrumentUtil.jump is 0, then releases the atlas
    /// background and unregisters the mediator by name.
    /// </summary>
    public override void destroy()
    {
        if(InstrumentUtil.jump==0)
           AppFacade.getInstance().SendNotification("sInstrumentInfo");
        base.destroy();	
        if (bg!= null)
        {
            bg.Clean();
            bg = null;
        }
			AppFacade.getInstance().RemoveMediator("InstrumentSealMediator");
    }
}
