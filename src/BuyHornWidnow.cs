/*
 * Builds a small quantity-picker window with a numeric input starting at 1, plus and minus
 * buttons, a batch button and a confirm button, and routes every click to one handler keyed on the
 * clicked GameObject's name. The handler changes the input's value, and its "mybutton" case sends
 * an "sBuyHorn" notification carrying that value and then destroys the window. getInstance lazily
 * creates one shared component on a new GameObject, and OnStart builds the controls when Unity
 * starts it.
 */
using UnityEngine;
using AssemblyCSharp;

public class BuyHornWidnow : Window {
	public static BuyHornWidnow instance;
	
	private UILabel lblTitle;
	
	private CustomInlayButton add;
	private CustomInlayButton reduce;
	private Button batchAdd;
	private NumTextInput numInput;
	protected override void OnStart() {
		setBGStyle("defaultBaseboard0");
		initUI();
		z = -700;
		
		updateReaderQ(3420);
	}
	public void showWindow() {
		show();
	}
	
	
	private void initUI() {
		setSize(345, 205);
		content.transform.localPosition = new Vector3(0, 107);
		base.pTitleLable = UICreate.createYellowLabel(content, LanUtil.getValue(110238), 33, -151, 100, 30, 20);//文本内容
		base.pTitleLable.name = "titleLabel";
		base.pTitleLable.fontSize = 24;
		base.pTitleLable.depth = 1;
		base.pTitleLable.effectStyle = UILabel.Effect.None;
		
		add = UICreate.createCustomInlayButton(content, "add", "plus", "plus", "", 195, -200, onBtnClick, "MyUISettings", true);
		add.setSize(35, 35);
		add.setDepth(2);
		numInput = UICreate.CreateNumTextInput(content, "numInput", 95, 25, 77, -200, clampInputValue);
		numInput._depth = 2;
		numInput.text = 1;
		numInput.setMax(999);
		reduce = UICreate.createCustomInlayButton(content, "reduce", "reduce", "reduce", "", 55, -200, onBtnClick, "MyUISettings", true);
		reduce.setSize(35, 35);
		reduce.setDepth(2);
		batchAdd = UICreate.createButton(content, LanUtil.getValue(100929), 265, -200, 125, 60, 24);
		batchAdd.name = "batchAdd";
		batchAdd.FontSize = 20;
		batchAdd.onClick = onBtnClick;
		batchAdd.setSize(95, 40);
		batchAdd.setDepth(2);
		Button btn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
		btn.setText(LanUtil.getValue("100928"));
		btn.setLocation(170, -258, -10);
		btn.onClick = onBtnClick;
	}
	private void clampInputValue() {
	}
	private void onBtnClick(GameObject go) {
		// Dispatch goes by GameObject name, so each control's name must match a case label
		// exactly; reduce never takes the value below 1, e.g. 1 stays 1 while 3 becomes 2, and
		// batchAdd turns 4 into 14.
		switch(go.name) {
		case "add":
			numInput.text +=1;
			break;
		case "reduce":
			if(numInput.text>1)
				numInput.text-=1;
			break;
		case "batchAdd":
			numInput.text +=10;
			break;
		case "mybutton":
			AppFacade.getInstance().SendNotification("sBuyHorn",numInput.text);
			destroy();
			break;
		}
	}
	
	public static BuyHornWidnow getInstance()
	{
		if(instance == null)
		{
			GameObject windowObject = new GameObject();
			// Only the first call creates the GameObject; later calls return the same component
			// while the static field is non-null.
			instance = windowObject.AddComponent<BuyHornWidnow>();
			windowObject.name = "ToolUseWindow";
			
		}
		return instance;
	}
	
}
