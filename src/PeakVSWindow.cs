/*
 * Main peak-duel window with three tabs (own team, other teams and schedule), each backed by a
 * panel built only after the background image loads. Picking a tab restyles the three buttons,
 * shows one panel and sends an s-prefixed notification asking for that tab's data. The public set
 * methods pass incoming data on to the matching panel. While the window lives, a repeating timer
 * re-requests own team info, and destroy unloads the atlas and unregisters the mediator.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PeakVSWindow : Window {

	AtlasButton btnSelft,btnOther,btnScheme;
	MyTeamPanel myTeamPanel;
	OtherTeamPanel otherTeamPanel;
	SchemePanel schemePanel;

	PeakVSMediator mediator;
	protected override void OnStart ()
	{
		setSize (1100,621);
		// The bg object is hidden until the background has loaded.
		base.bg.gameObject.SetActive (false);

		// initUI runs only once this background has loaded, so until then the buttons and panels
		// are null and the public set methods would fail.
		SimpleBg bg = UICreate.createSimpleBg(gameObject,UrlManager.GetImagesPath("peakVS/window_bg.png"),550,-310,0,0);
		bg.depth = -1;
		bg.loadOverFun = initUI;
		
		// The mediator is registered before the UI exists; destroy removes it under the name
		// PeakVSMediator.
		mediator = new PeakVSMediator (this);
		AppFacade.getInstance().RegisterMediator(mediator);

		// The first refresh fires after 10 seconds, then every 15 seconds until the window is
		// gone.
		InvokeRepeating ("refresh", 10, 15);
	}

	void initUI(string str)
	{
		base.closeBtn.gameObject.SetActive (true);
		base.closeBtn.transform.localPosition = new Vector3 (1080,-33);
		
		btnSelft = UICreate.createAtlasBtn (content,UrlManager.ModuleAtlasPath("peakVS","tab_1","uiatlas"),"",104,-30,147,48);

		UIWidget w= UICreate.createNormalLabel(btnSelft.gameObject,LanUtil.getValue(111701),-52,12,150,30,26);
		w.depth = 3;
		btnSelft.onClick = onChange;

		btnOther = UICreate.createAtlasBtn (content,UrlManager.ModuleAtlasPath("peakVS","tab_1","uiatlas"),"",257,-30,147,48);
		w= UICreate.createNormalLabel(btnOther.gameObject,LanUtil.getValue(111702),-52,12,150,30,26);
		w.depth = 3;
		// Only the first tab keeps needStyle; the other two turn it off, and their look is driven
		// by setSelected.
		btnOther.needStyle = false;
		btnOther.onClick = onChange;
		
		btnScheme = UICreate.createAtlasBtn (content,UrlManager.ModuleAtlasPath("peakVS","tab_1","uiatlas"),"",409,-30,147,48);
		w= UICreate.createNormalLabel(btnScheme.gameObject,LanUtil.getValue(111703),-39,12,150,30,26);
		w.depth = 3;
		btnScheme.needStyle = false;
		btnScheme.onClick = onChange;

		myTeamPanel = UICreate.create<MyTeamPanel> (content, 550f, -301f);
		otherTeamPanel = UICreate.create<OtherTeamPanel> (content, 550f, -301f);
		schemePanel = UICreate.create<SchemePanel> (content, 550f, -301f);
		// All three panels sit at the same spot; two start hidden so only the own-team panel
		// shows.
		otherTeamPanel.gameObject.SetActive (false);
		schemePanel.gameObject.SetActive (false);
		// Tab selection waits 0.5 seconds after the UI is built, and selecting the first tab also
		// sends its data request.
		Invoke ("setSelect", 0.5f);
	}

	void setSelect()
	{
		onChange (btnSelft.gameObject);
	}
	void refresh()
	{
		AppFacade.getInstance ().SendNotification ("sPeakMyTeamInfo");
	}
	void onChange(GameObject g)
	{
		// The clicked button is styled as selected first; the matching branch then deselects the
		// other two, shows one panel and requests its data.
		setSelected (g);
		if(g == btnSelft.gameObject)
		{
			setSelected (btnOther.gameObject, false);
			setSelected (btnScheme.gameObject, false);
			myTeamPanel.gameObject.SetActive (true);
			otherTeamPanel.gameObject.SetActive (false);
			schemePanel.gameObject.SetActive (false);
			AppFacade.getInstance().SendNotification("sPeakMyTeamInfo");
		}
		if(g == btnOther.gameObject)
		{
			setSelected (btnSelft.gameObject, false);
			setSelected (btnScheme.gameObject, false);
			otherTeamPanel.gameObject.SetActive (true);
			myTeamPanel.gameObject.SetActive (false);
			schemePanel.gameObject.SetActive (false);
			// sPeakDivisionInfo is sent with body 0.
			AppFacade.getInstance().SendNotification("sPeakDivisionInfo",0);
		}
		if(g == btnScheme.gameObject)
		{
			setSelected (btnOther.gameObject, false);
			setSelected (btnSelft.gameObject, false);
			schemePanel.gameObject.SetActive (true);
			myTeamPanel.gameObject.SetActive (false);
			otherTeamPanel.gameObject.SetActive (false);
			AppFacade.getInstance().SendNotification("sPeakVsSchemeList");
		}
	}
	void setSelected(GameObject target,bool s = true)
	{
		// Expects child 0 to hold a UILabel and child 1 a UIAtlasSimpleBg: the selected state uses
		// sprite tab_2 raised by 3 units, and the unselected state uses tab_1 at zero.
		if(s)
		{
			target.transform.GetChild (0).GetComponent<UILabel> ().color = new Color32(86,63,32,255);
			target.transform.GetChild (1).GetComponent<UIAtlasSimpleBg>().spriteName = "tab_2";
			target.transform.GetChild (1).GetComponent<UIAtlasSimpleBg>().MakePixelPerfect();
			target.transform.GetChild (1).GetComponent<UIAtlasSimpleBg>().transform.localPosition = new Vector3(0,3);
	     }else
		{
			target.transform.GetChild (0).GetComponent<UILabel> ().color = new Color32(226,202,168,255);
			target.transform.GetChild (1).GetComponent<UIAtlasSimpleBg>().spriteName = "tab_1";
			target.transform.GetChild (1).GetComponent<UIAtlasSimpleBg>().MakePixelPerfect();
			target.transform.GetChild (1).GetComponent<UIAtlasSimpleBg>().transform.localPosition = Vector3.zero;
		}
	}

	public void setTeamInfo(Proto50101501 body)
	{
		myTeamPanel.setTeamInfo (body);
	}
	public void setModelInfo(Proto50100156 data)
	{
		myTeamPanel.setModelInfo (data);
	}

	public void setOtherTeam(Proto50101509 body)
	{
		otherTeamPanel.setData (body);
	}
	public void setSchemeList(Proto50101516 body)
	{
		schemePanel.setSchemeList (body);
	}
	public override void destroy ()
	{
		// The atlas is released before the base teardown, and the mediator is removed afterwards
		// by name.
		LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("peakVS","uiatlas"));
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("PeakVSMediator");
	}

}
