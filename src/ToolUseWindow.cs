/*
 * Shows a dialog for using some quantity of one item: icon, coloured name, description and a
 * number field with plus, minus and MAX buttons. showWindow stores the item and fills the labels
 * 0.1 seconds later. Every button change is clamped to between 1 and the item's count. Confirming
 * sends either a normal use request or a pet-egg-fuse proto, then closes. getInstance lazily
 * creates the window on a new GameObject and keeps it in the static instance.
 */
using System;

using UnityEngine;
using AssemblyCSharp;

public class ToolUseWindow : Window
	{
		public static ToolUseWindow instance = null;
		private UISprite titleBg;
		private UILabel titleLabel;
		private UISprite bgSprite;
		private UISprite bgImage;
		private ToolImage itemImage;
		private UISprite cutoffRule;
		private UILabel desLabel;
		private UILabel itemNameText;
		private NumTextInput numInput;
		
		private ToolVO data;
		private CustomInlayButton add;
		private CustomInlayButton reduce;
		private Button batchAdd;
		
		public ToolUseWindow()
		{}
		
		protected override void OnStart()
		{
			setBGStyle("defaultBaseboard0");
			
			initUI();
			z = -700;

            updateReaderQ(3410);
		}
		
		private void initUI()
		{
			setSize(358,363);
		
			bgSprite = UICreate.createUISprite(content,"defaultBaseboard10",179,-101);
			bgSprite.name = "bgSprite";
			bgSprite.depth = 0;
			bgSprite.SetDimensions(311,261);		
			GameObject packGrid = new GameObject();
		    itemImage = packGrid.AddComponent<ToolImage>();
			packGrid.name = "itemImage";
			packGrid.layer = content.layer;
			packGrid.transform.parent = content.transform;
			itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			itemImage.setLocation(76, -19, 0);
			itemImage.setPackImageDepth (2);
			itemImage.showItemCount =false;
		
			itemNameText = UICreate.createLabel(content,"",127,-22,100,30,20);
			itemNameText.name = "itemNameText";
			itemNameText.depth = 1;
		
			cutoffRule = UICreate.createUISprite(content,"cutoffRule",179,-66);
			cutoffRule.SetDimensions(288, 2);
			cutoffRule.name = "cutoffRule";
			cutoffRule.depth = 1;

			desLabel = UICreate.createLabel(content,"",0,0,100,30,20);
            desLabel.effectStyle = UILabel.Effect.None;
            desLabel.pivot = UIWidget.Pivot.TopLeft;
            desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
			desLabel.transform.localPosition = new Vector3(45,-81,0);
			desLabel.color = new UnityEngine.Color32(89,62,27,255);
			desLabel.SetDimensions(275, 20);
			desLabel.name = "desLabel";
			desLabel.depth = 1;

			bgImage = UICreate.createUISprite(content,"defaultBaseboard6",179,-144);
			bgImage.name = "bgImage";
			bgImage.depth = 1;
			bgImage.SetDimensions(287,143);
			
			add = UICreate.createCustomInlayButton(content,"add","plus","plus","",199,-187,OnNumBtnClick);
			add.setSize(38, 34);
			add.setDepth(2);
			
			numInput = UICreate.CreateNumTextInput(content,"numInput",90,29,86,-187,clampInputValue);
			numInput._depth = 2;
			// The field's own maximum is 999, but clampInputValue further limits it to
			// data.counts.
			numInput.setMax(999);
			
			reduce = UICreate.createCustomInlayButton(content,"reduce","reduce","reduce","",62,-187,OnNumBtnClick);
			reduce.setSize(38, 34);
			reduce.setDepth(2);
			
			batchAdd = UICreate.createButton(content,"MAX",270,-188,86,39,24);
			batchAdd.FontSize = 21;
			batchAdd.styleName = "Button2";
		    batchAdd.name = "batchAdd";
			batchAdd.onClick = OnNumBtnClick;
			
			Button okBtn = UICreate.createButton(content,"button",0,0,125,60,24);
			okBtn.setText(LanUtil.getValue(LanUtil.getValue(110357)));
			okBtn.setLocation(175,-267,-10);
			okBtn.onClick = onBtnClick;
			// If the named guide step is running, the guide points at the OK button.
			if(NewBieUtil.IsGuiding("201201016")) NewBieUtil.ShowGuiding(okBtn,NewBieUtil.callBack,1,0.01f);
		}

		private void OnNumBtnClick(GameObject go)
		{
		    // Buttons are told apart by GameObject name, set to "add" and "reduce" by UICreate and
		    // to "batchAdd" explicitly. numInput.text is numeric here.
		    switch (go.name)
		    {
		        case "add":
                    numInput.text += 1;
                    break;
                case "reduce":
                    // Minus does nothing at 1, and MAX jumps straight to the full count.
                    if(numInput.text > 1)
                        numInput.text -= 1;
                    break;
		        case "batchAdd":
			        numInput.text = data.counts;
			        break;
		    }
		    // This clamps after every button: with counts 5 and a value of 5, plus gives 6, which
		    // is clamped back to 5.
		    clampInputValue();
			
		}

        

        public void showWindow(ToolVO Value)
		{
			// data is set immediately, so the buttons work at once; only the labels wait for
			// setUI.
			show();
			data = Value;
		    Invoke("setUI",0.1f);
		}

		private void setUI()
		{
		    itemImage.Value = data;

            itemNameText.text = ToolUtil.getItemNameWithColor(data);
            // The quantity is reset to 1 each time the window is filled.
            numInput.text = 1;
            desLabel.text = data.des;
		}
		
		private void onBtnClick(GameObject gameObject)
		{
			// A value of 0 neither sends a request nor closes the window.
			if(numInput.text == 0) return;

		    // isUseEggFuse chooses between a normal use request and a pet egg fuse request.
		    if (!data.isUseEggFuse)
		    {
		        PackUtil.getInstance().useThingSendServer(data, numInput.text);	
		    }
		    else
		    {
                UsePetEgg();
		    }
		    // The window closes after either request is sent.
		    destroy();
		}

        private void UsePetEgg()
        {
            Proto.Proto11400525 p = new Proto.Proto11400525();
            // The pet id comes from the static PetFuseEggWindow.petId, and the item id is the
            // item's string id converted to an int.
            p.beast_id = PetFuseEggWindow.petId;
            p.item_id = Convert.ToInt32(data.id);
            p.num = numInput.text;
            AppFacade.getInstance().SendNotification("sPetEggFuse", p);
        }
		
		private void onCancelBtnClick(GameObject gameObject)
		{
			destroy();
		}
		
		private void clampInputValue()
		{			
			// For example, with counts 3, a typed 10 becomes 3 and 0 becomes 1.
			numInput.text = Mathf.Clamp(numInput.text, 1, data.counts);
		}
		
	    public override void destroy ()
        {
            // The two custom buttons are disposed before the base teardown.
            if (add != null)
            {
                add.dispose();
                add = null;
            }
            if (reduce != null)
            {
                reduce.dispose();
                reduce = null;
            }
            base.destroy();
        }
		public static ToolUseWindow getInstance()
		{
			// Only the first call creates the GameObject; later calls return the same component
			// while instance is set.
			if(instance == null)
			{
				GameObject go = new GameObject();
				instance = go.AddComponent<ToolUseWindow>();
				go.name = "ToolUseWindow";
			}
			return instance;
		}
	}
