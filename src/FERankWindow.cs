/// <summary>
/// Faction express ranking window: on start it sizes itself to 978 by 510, names itself and builds
/// an FERankRooView in its content, and destroy tears that view down before the base teardown.
/// </summary>
public class FERankWindow:Window
{
	public FERankRooView rootView;
	protected override void OnStart()
	{
		base.OnStart();
		this.InitUI();
	}
	private void InitUI()
	{
		this.setSize(978,510);
		this.gameObject.name="factionExpressRankWindow";
		this.rootView=UICreate.create<FERankRooView>(this.content,410f,0f);
		this.rootView.name="FERankRooView";
		this.rootView.CreateSubviews();
	}
	public override void destroy()
	{
		this.rootView.DestroySubviews();
		base.destroy();
	}
}
