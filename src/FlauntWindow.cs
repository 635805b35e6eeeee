using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// The detail of a thing shown off in chat: FlauntMediator hands it the FlauntVO, and the window
/// builds the tooltip of its kind (equipment 10001, prop 10002, fashion 10003, pet skill 70001),
/// which sizes the window to its content through setBGsize.
/// </summary>
public class FlauntWindow : Window
{
	private const int WIDTH = 358;

	private FlauntMediator mediator;
	private FlauntVO data;
	private GameObject detail;

	/// <summary>The window's width, which the tooltips lay out against.</summary>
	public int width
	{
		get { return w; }
	}

	/// <summary>
	/// The mediator is registered as soon as the window is made: the thing to show is sent right
	/// after the window is opened, before its first frame.
	/// </summary>
	void Awake()
	{
		mediator = new FlauntMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	protected override void OnStart()
	{
		gameObject.name = "flaunt";
		setSize(WIDTH, 100);
		setBGStyle("defaultBaseboard0");
	}

	/// <summary>
	/// Builds the tooltip a moment later, once the window's own children exist; a second call in
	/// that time builds from the latest data.
	/// </summary>
	public void setData(FlauntVO vo)
	{
		if (vo == null)
			return;
		data = vo;
		Invoke("createDetail", 0.1f);
	}

	private void createDetail()
	{
		if (detail != null)
			Destroy(detail);
		detail = new GameObject();
		detail.layer = gameObject.layer;
		detail.transform.parent = transform;
		detail.transform.localPosition = new Vector3(0, 0, -0.1f);
		detail.transform.localScale = Vector3.one;

		switch (data.type)
		{
			case 10001:
				Proto10001 equip = MsgUtil.unSerialize(data.msg, typeof(Proto10001)) as Proto10001;
				if (ToolUtil.isMountEquip(equip.item_id.ToString()))
					detail.AddComponent<FlauntMountEquip>().setDatas(data, this);
				else
					detail.AddComponent<FlauntEquip>().setDatas(data, this);
				break;
			case 10002:
				Proto10002 prop = MsgUtil.unSerialize(data.msg, typeof(Proto10002)) as Proto10002;
				ToolVO vo = MoreUtil.PackVo(prop.item_id.ToString());
				// Matched in the order the item detail window uses: instrument, pet egg, gift bags.
				if (vo is InstrumentVO)
					detail.AddComponent<FlauntInstrument>().setDatas(data, this);
				else if (vo.type == 3002)
					detail.AddComponent<FlauntEgg>().setDatas(data, this);
				else if (vo.type == 3003 || vo.type == 3004)
					detail.AddComponent<FlauntGift>().setDatas(data, this);
				else
					detail.AddComponent<FlauntItem>().setDatas(data, this);
				break;
			case 10003:
				detail.AddComponent<FlauntFashion>().setDatas(data, this);
				break;
			case 70001:
				detail.AddComponent<PetSkillItem>();
				detail.transform.localPosition = new Vector3(WIDTH / 2, -60, -0.1f);
				// The skill item makes its labels in Start, so the name is set a moment later.
				Invoke("showSkill", 0.1f);
				setBGsize(120);
				break;
		}
		detail.name = "detail" + data.type;
	}

	private void showSkill()
	{
		if (detail != null && data.petskillvo != null)
			detail.GetComponent<PetSkillItem>().setNameAndLvl(data.petskillvo.petskillInfo);
	}

	/// <summary>Fits the window to the tooltip's height, keeping the top edge in place.</summary>
	public void setBGsize(int height)
	{
		setSize(WIDTH, height + 10);
		setLocation(transform.localPosition.x, h / 2, -10f);
	}

	public override void destroy()
	{
		CancelInvoke("createDetail");
		CancelInvoke("showSkill");
		if (detail != null)
		{
			Destroy(detail);
			detail = null;
		}
		base.destroy();
		AppFacade.getInstance().RemoveMediator(FlauntMediator.NAME);
	}
}
