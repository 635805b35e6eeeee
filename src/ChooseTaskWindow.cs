/*
 * Trial-task selection window. OnStart registers a ChooseTaskMediator, then builds three
 * ChooseTaskCell cards and requests trial info. The reply comes back through the mediator into
 * setData, which fills the cards, the remaining-attempts text and the fast-finish cost. destroy
 * removes the mediator again.
 */
using UnityEngine;
using AssemblyCSharp;

public class ChooseTaskWindow : Window
{

	UILabel lblLeft;
	UILabel lblDesc;
	
	public Button btnFast;
	
	ChooseTaskMediator mediator;
	
	/// <summary>
	/// Number of attempts the finish-all popup charges for, at 10 each.
	/// </summary>
	int leftTimes;
	
	protected override void OnStart()
	{
		updateReaderQ(3400);
		
		// Registered before InitUI sends sTrialTaskInfo, so the mediator is already listening for
		// the reply.
		mediator = new ChooseTaskMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		InitUI();
	}
	
	private void InitUI()
	{
		ChooseTaskCell cell;
		
		setSize(978, 510);
		
		UICreate.createUISprite(content, "defaultBaseboard10",499, -280).SetDimensions(935,476);

		lblLeft = UICreate.createNormalLabel(content, "", 320, - 48, 500, 50, 20);
		lblLeft.text = string.Format(LanUtil.getValue(110373),1,5);
		lblDesc = UICreate.createYellowLabel(content, "", 44, - 470,800, 100,20);
		lblDesc.text = LanUtil.getValue(110374);
		btnFast = UICreate.createButton(content, "一键完成高级试炼", 843, - 465, 182, 60, 24);
		btnFast.onClick = onFast;
		btnFast.styleName = "Button1";
		btnFast.setDepth(1);
		btnFast.FontSize = 20;

		// setData finds each card again by these names, cell1 to cell3.
		cell = UICreate.create<ChooseTaskCell>(content,186,-247);
		cell.name = "cell1";
		cell = UICreate.create<ChooseTaskCell>(content,498,-247);
		cell.name = "cell2";
		cell = UICreate.create<ChooseTaskCell>(content,810,-247);
		cell.name = "cell3";
		
		AppFacade.getInstance().SendNotification("sTrialTaskInfo");
	}
	
	public void setData(Proto.Proto51400347 data)
	{
		lblLeft.text = string.Format(LanUtil.getValue(110375), data.left_times);
		btnFast.enable = (data.left_times > 0);
		
		leftTimes = data.left_times;
		
		// Cell i+1 receives task i.
		for (int i = 0; i<data.task_list.Count; i ++)
		{
			Transform trans = content.transform.FindChild("cell" + (i + 1));
			trans.gameObject.SetActive(true);
			trans.GetComponent<ChooseTaskCell>().setValue(data.task_list[i]);
			trans.GetComponent<ChooseTaskCell>().setEnable((data.left_times > 0));
			
			// leftTimes starts at left_times. Each of the first two tasks lowers it unless its
			// status is 2, and later tasks lower it only when their status is 4. Example:
			// left_times 5 with statuses 3, 2, 4 gives 5 - 1 - 0 - 1 = 3, so onFast asks for 30.
			if (i<2)
			{
				if (data.task_list[i].status != 2) leftTimes --;
			}else{
				if (data.task_list[i].status == 4) leftTimes --;
			}
		}
	}
	
	private void onFast(GameObject g)
	{
		MyAlert.cancelEnable = true;
		MyAlert.getInstance().showWindow(string.Format("您确定花费{0}元宝\n一键完成高级试炼吗？", leftTimes * 10), onConfirm);
	}
	
	private void onConfirm()
	{
		AppFacade.getInstance().SendNotification("sTrialFinishAll");
	}
	
	public override void destroy ()
	{
		base.destroy ();
		
		AppFacade.getInstance().RemoveMediator("ChooseTaskMediator");
	}
	
}
