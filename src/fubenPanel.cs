/*
 * Creates and removes the information panels shown inside a game instance, all hung off one root
 * object built in the constructor. Each panel type has its own toggle method, and a non-null field
 * means that panel is currently up, so at most one copy of each type exists. showTypePanel chooses
 * one panel from the scene id or from FuBenUtil checks and shows it, while hideTypePanel tears
 * every panel down and switches the root off. Some toggles also move or hide other shared panels,
 * such as TaskAndTeamPanel, TaskPanel and the singleton rank and countdown panels, or post
 * AppFacade notifications. Because of this, a hide is meant to follow its matching show.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A plain class, not a MonoBehaviour. Most panel fields below work as "is shown" flags: null means
/// not created, or already destroyed by the matching hide method.
/// </summary>
public class FubenPanel  {
    /// <summary>
    /// Root object passed to UICreate.create for nearly every panel. GongBoss and ShenSheng pass
    /// other parents. hideTypePanel and setVisible switch this object on and off.
    /// </summary>
    public GameObject content;

	private ExpInfoPanel expInfo;
    private FubenRankPanel rankPanel;
    private BeiJiInfoPanel beiJiPanel;
    private SpiritBeastInfoPanel beastPanel;
    private CoupleInfoPanel couplePanel;
	private ZhuXianInfoPanel zhuXianPanel;
    private TaiXuInfoPanel taiXuPanel;
    private AIFubenInfoPanel aiFubenPanel;
    private ShuShanInfoPanel shushanPanel;
    /// <summary>
    /// Public, unlike most panel fields, but it follows the same rule: null whenever shentai(false)
    /// has run or shentai(true) has not.
    /// </summary>
    public ShentaiPanel shentaiPanel;
    public FaeriesIslandInfoPanel faeriesIslandInfoPanel;

    private BossInfoPanel bossinfoPanel;
    private XianZhongInfoPanel xianzhongPanel;
    private FourXiangInfoPanel fourxiangPanel;
    private DragonDenInfoPanel dragonDenPanel;
    public TowardsWelkinInfoPanel twiPanel;

    public TopWarPanel topWarPanel;
    public DeliveryPanel deliveryPanel;
    private FactionSiegeActionScenePanel siegeActionPanel;
    private HolyFlamePanel firePanel;
    private GetMonyKillSoldie getMoneyKillPeoplePanel;
    private PeakVsEliminatePanel eliminatePanel;
    private PeakVsPromotPanel promotPanel;
    private FactionVsScorePanel scorePanel; 
    private HunterPanel hunterPanel;
    private DemonInfoPanel demonPanel;
    private BuryGodInfoPanel burygodPanel;
    private FiveInfoPanel fiveElementPanel; 

    private QuartetChaseInfoPanel quartetChasePanel;
    private QuartetRescuseInfoPanel quartetRescusePanel;
    private QuartetEscapeInfoPanel quartetEscapePanel;

    /// <summary>
    /// TaskAndTeamPanel position saved by GongBoss(true) and restored by GongBoss(false). The
    /// restore only runs while bossinfoPanel exists, and that field is only set right after the
    /// save, so the initial (0,0,0) is never used as a restore target.
    /// </summary>
    private Vector3 pos = new Vector3(0, 0, 0);

    /// <summary>
    /// Set by the constructor, so it points at the most recently constructed FubenPanel and stays
    /// null until one is built.
    /// </summary>
    public static FubenPanel instance;
    public FubenPanel(GameObject parent) {
        // Creates the root at local (0,0,0) under the given parent. Then it names the root
        // fubenPanel and resets its scale to 1 on every axis.
        content = UICreate.createGameObject(parent, 0, 0, 0);
        content.name = "fubenPanel"; 
        content.gameObject.transform.localScale = new Vector3(1, 1, 1);
        instance = this;
    }

    /// <summary>
    /// Moves only the root object. z defaults to 0, so setLocation(10, 20) places it at (10,20,0).
    /// </summary>
    public void setLocation(int x, int y, int z=0) {
        content.gameObject.transform.localPosition = new Vector3(x, y, z);
    }

	/// <summary>
	/// Toggle pattern shared by most methods below. true creates the panel only when the field is
	/// null, so repeated shows never stack copies. false destroys the panel and clears the field.
	/// Unity's Destroy finishes later in the frame, so clearing the field is what lets the next
	/// show build a fresh panel.
	/// </summary>
	public void expFuben(bool isShow) {
        if (isShow == false)
        {
			if (expInfo != null)
            {
                GameObject.Destroy(expInfo.gameObject);
                expInfo = null;
            }
        }
        else
        {
			if (expInfo == null)
			{
				// (0,-70,0) is the offset most panels here use; the exceptions are noted at their
				// own methods.
				expInfo = UICreate.create<ExpInfoPanel>(content, 0, -70, 0);
			}
        }  
	}
    /// <summary>
    /// 试炼战场
    /// </summary>
    /// <param name="isShow"></param>
    public void factionsiegeFuben(bool isShow)
    {
        if (isShow == false)
        {
            if (siegeActionPanel != null)
            {
                GameObject.Destroy(siegeActionPanel.gameObject);
                siegeActionPanel = null;
            }
        }
        else
        {
            if (siegeActionPanel == null)
            {
                // showTypePanel reaches this method from two different branches, the isTaiXuMiShi
                // and the isFactionSiegeFuben checks.
                siegeActionPanel = UICreate.create<FactionSiegeActionScenePanel>(content, 0, -70, 0);
            }
        }
    }
    public void shentai(bool isShow) {
        if (isShow == false)
        {
            if (shentaiPanel != null)
            {
                GameObject.Destroy(shentaiPanel.gameObject);
                shentaiPanel = null;
            }
        }
        else
        {
            if (shentaiPanel == null)
            {
                shentaiPanel = UICreate.create<ShentaiPanel>(content, 0, -70, 0);
            }
        }
    }
    public void faeries(bool isShow) {
        if (isShow == false)
        {
            if (faeriesIslandInfoPanel != null)
            {
                GameObject.Destroy(faeriesIslandInfoPanel.gameObject);
                faeriesIslandInfoPanel = null;
            }
        }
        else
        {
            if (faeriesIslandInfoPanel == null)
            {
                faeriesIslandInfoPanel = UICreate.create<FaeriesIslandInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    public void beiJiFuben(bool isShow) {
        if (isShow == false)
        {
            if (beiJiPanel != null)
            {
                GameObject.Destroy(beiJiPanel.gameObject);
                beiJiPanel = null;
            }
        }
        else
        {
            if (beiJiPanel == null)
            {
                beiJiPanel = UICreate.create<BeiJiInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    //注仙副本
    public void zuXianFuben(bool isShow) {
		if (isShow == false)
		{
			if (zhuXianPanel != null)
			{
				GameObject.Destroy(zhuXianPanel.gameObject);
				zhuXianPanel = null;
			}
		}
		else
		{
			if (zhuXianPanel == null)
			{
				// Also used by the isZhanYaoFuBen branch of showTypePanel, so that scene type and
				// the ZhuXian type share this one panel.
				zhuXianPanel = UICreate.create<ZhuXianInfoPanel>(content, 0, -70, 0);
			}
		}
	}
    /// <summary>
    /// 太虚妙境
    /// </summary>
    public void taiXuFuben(bool isShow)
    {
        if (isShow == false)
        {
            if (taiXuPanel != null)
            {
                GameObject.Destroy(taiXuPanel.gameObject);
                taiXuPanel = null;
            }
        }
        else
        {
            if (taiXuPanel == null)
            {
                taiXuPanel = UICreate.create<TaiXuInfoPanel>(content, 0, -70, 0);
            }
        }
    }

    /// <summary>
    /// 杀人得金币副本FBType.GetMoneyKillSoldier
    /// </summary>
    public void GetMoneyKillPeople(bool isShow)
    {
        if (isShow == false)
        {
            if (getMoneyKillPeoplePanel != null)
            {
                GameObject.Destroy(getMoneyKillPeoplePanel.gameObject);
                getMoneyKillPeoplePanel = null;
            }
        }
        else
        {
            if (getMoneyKillPeoplePanel == null)
            {
                getMoneyKillPeoplePanel = UICreate.create<GetMonyKillSoldie>(content, 0, -70, 0);
            }
        }
    }
    public void dragonDen(bool isShow) {
        if (isShow == false)
        {
            if (dragonDenPanel != null)
            {
                GameObject.Destroy(dragonDenPanel.gameObject);
                dragonDenPanel = null;
            }
        }
        else
        {
            if (dragonDenPanel == null)
            {
                dragonDenPanel = UICreate.create<DragonDenInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    /// <summary>
    /// showTypePanel hides the promotion panel before calling this, and does the reverse in
    /// peakPromot's branch. At most one of the two peak panels is up after a showTypePanel call.
    /// </summary>
    public void peakEliminate(bool isShow)
    {
        if (isShow == false)
        {
            if (eliminatePanel != null)
            {
                GameObject.Destroy(eliminatePanel.gameObject);
                eliminatePanel = null;
            }
        }
        else
        { 
            if (eliminatePanel == null)
            {
                eliminatePanel = UICreate.create<PeakVsEliminatePanel>(content,0,-70,0);
            }
        }
    }
    public void peakPromot(bool isShow)
    {
        if (isShow == false)
        {
            if (promotPanel != null)
            {
                GameObject.Destroy(promotPanel.gameObject);
                promotPanel = null;
            }
        }
        else
        {
            if (promotPanel == null)
            {
                promotPanel = UICreate.create<PeakVsPromotPanel>(content, 0, -70, 0);
            }
        }
    }
    public void factionVS(bool isShow)
    {
        if (isShow == false)
        {
            if (scorePanel != null)
            {
                GameObject.Destroy(scorePanel.gameObject);
                scorePanel = null;
            }
        }
        else
        {
            if (scorePanel == null)
            {
                scorePanel = UICreate.create<FactionVsScorePanel>(content, 0, -70, 0);
            }
        }
    }
    /// <summary>
    /// 圣火守护副本 FBType.FactionGuard
    /// </summary>
    public void FirePanel(bool isShow)
    {
        if (isShow == false)
        {
            if (firePanel != null)
            {
                GameObject.Destroy(firePanel.gameObject);
                firePanel = null;
            }
        }
        else
        {
            if (firePanel == null)
            {
                // Placed at (-101,33) instead of the usual (0,-70). Hunter uses the same offset.
                firePanel = UICreate.create<HolyFlamePanel>(content, -101, 33, 0);
            }
        }
    }
    public void Hunter(bool isShow)
    {
        // Same toggle as above, written with the branches swapped: the show case comes first.
        if (isShow)
        {
            if (hunterPanel == null)
                hunterPanel = UICreate.create<HunterPanel>(content,-101,33,0);
        }
        else {
            if (hunterPanel!=null) {
                GameObject.Destroy(hunterPanel.gameObject);
                hunterPanel = null;
            }
        }
    }
    /// <summary>
    /// 万妖镇魔塔 FBType.Demon
    /// </summary>
    /// <param name="isShow"></param>
    public void DemonShow(bool isShow)
    {
        if (isShow)
        {
            // DemonShow and BuryGodShow both use (12,-68). FiveElementsShow uses (-110,0).
            if (demonPanel == null)
                demonPanel = UICreate.create<DemonInfoPanel>(content, 12, -68, 0);
        }
        else
        {
            if (demonPanel != null)
            {
                GameObject.Destroy(demonPanel.gameObject);
                demonPanel = null;
            }
        }
    }
    /// <summary>
    /// 封神之路 FBType.BuryGod
    /// </summary>
    /// <param name="isShow"></param>
    public void BuryGodShow(bool isShow)
    {
        if (isShow)
        {
            if (burygodPanel == null)
                burygodPanel = UICreate.create<BuryGodInfoPanel>(content, 12, -68, 0);
        }
        else
        {
            if (burygodPanel != null)
            {
                GameObject.Destroy(burygodPanel.gameObject);
                burygodPanel = null;
            }
        }
    }
    /// <summary>
    /// 混沌五行 FBType.FiveElement
    /// </summary>
    /// <param name="isShow"></param>
    public void FiveElementsShow(bool isShow)
    {
        if (isShow)
        {
            if (fiveElementPanel == null)
                fiveElementPanel = UICreate.create<FiveInfoPanel>(content, -110, 0, 0);
        }
        else
        {
            if (fiveElementPanel != null)
            {
                GameObject.Destroy(fiveElementPanel.gameObject);
                fiveElementPanel = null;
            }
        }
    }
    //太虚秘境
    public void beastFuben(bool isShow) {
        if (isShow == false)
        {
            if (beastPanel != null)
            {
                GameObject.Destroy(beastPanel.gameObject);
                beastPanel = null;
            }
        }
        else
        {
            if (beastPanel == null)
            {
                beastPanel = UICreate.create<SpiritBeastInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    //排行副本
    public void rankFuben(bool isShow) {
        // Besides its own panel, the hide side also clears two shared singletons tied to ranked
        // instances.
        if (isShow == false)
        {
            if (rankPanel != null)
            {
                // rankPanel gets an explicit dispose call before its object is destroyed. No other
                // panel in this class gets one.
                rankPanel.dispose();
                GameObject.Destroy(rankPanel.gameObject);
                rankPanel = null;
            }
            // These two destroy calls sit outside the null check. They run on every hide, even
            // when no rank panel was shown, and hideTypePanel triggers them on every call.
            HegemontMyRankPanel.getInstance().destroy();
            FubenCountDownPanel.getInstance().destroy();
        }
        else
        {
            if (rankPanel == null)
            {
                // Placed at (-142,112) and renamed FubenRankPanel after creation.
                rankPanel = UICreate.create<FubenRankPanel>(content, -142, 112, 0);
                rankPanel.gameObject.name = "FubenRankPanel";
            }
        }
    }
    //大Boss副本
    public void GongBoss(bool isShow) {
        // Besides its own panel, this toggle swaps TaskAndTeamPanel out. Show saves the panel's
        // position and parks it at (-1000,-1000); hide puts it back and resets its expand button.
        if (isShow == false)
        {
            if (bossinfoPanel != null)
            { 
                // In scenes 40103 and 40113 the hide returns at once. The boss panel, the parked
                // TaskAndTeamPanel and the field all stay as they are, so even hideTypePanel
                // leaves the boss panel in place there.
                if (PlayerData.getInstance().data.sceneId == 40103 || PlayerData.getInstance().data.sceneId == 40113) return;
                // Restores the saved position. Each component is cast to int, which drops the
                // fraction: a saved x of 12.7 comes back as 12.
                TaskAndTeamPanel.instance.setLocation((int)pos.x, (int)pos.y, (int)pos.z);
                // Resets the expand button's sprite and moves the button to (252,0,0) as the task
                // panel returns.
                TaskAndTeamPanel.instance.btnExpand.spriteName = "arrow2_1";
                TaskAndTeamPanel.instance.btnExpand.transform.localPosition = new Vector3(252, 0, 0);
                // Switches off the boss panel's task, people and team views, hides its people
                // panel, and calls Clean. All of this happens while the component still exists,
                // before Destroy is queued.
                bossinfoPanel.GetTask(false);
                bossinfoPanel.GetPeople(false);
                bossinfoPanel.GetTeam(false);
                bossinfoPanel.peoplePanel.setVisible(false);
                bossinfoPanel.Clean();
                GameObject.Destroy(bossinfoPanel.gameObject);
                bossinfoPanel = null;
                //显示主场景按钮面板MenuPanel
                AppFacade.getInstance().SendNotification("hideTaskTeam",true);
            }
        }
        else
        {
            if (bossinfoPanel == null)
            {
                // The save must come before setLocation. Reversing the two lines would store
                // (-1000,-1000), and the later hide would restore the panel off screen.
                pos = TaskAndTeamPanel.instance.pos;
                TaskAndTeamPanel.instance.setLocation(-1000, -1000, 0);
                // Uses MainPanel.bottomLeft rather than content as the parent, at (562,329), and
                // names the object bossinfoPanel.
                bossinfoPanel = UICreate.create<BossInfoPanel>(MainPanel.bottomLeft, 562, 329, 0);
                bossinfoPanel.gameObject.name = "bossinfoPanel";
                //隐藏主场景按钮面板MenuPanel
                AppFacade.getInstance().SendNotification("hideTaskTeam",false);
            }
        }
    }
    //神圣
    public void ShenSheng(bool isShow){
        // Uses the static ShengShenJingShi.instance instead of a field of this class. The new
        // object is given the parent of TaskPanel's transform, and TaskPanel is switched off while
        // it exists. hideTypePanel and showTypePanel never call this method, so it must be hidden
        // on its own.
        if (isShow)
        {
            if (ShengShenJingShi.instance == null)
            {
                ShengShenJingShi.instance = UICreate.create<ShengShenJingShi>(TaskPanel.instance.gameObject.transform.parent.gameObject, 108, -119, 0);
                if (TaskPanel.instance != null)
                {
                    TaskPanel.instance.gameObject.SetActive(false);
                }
            }
        }
        else 
        {
            if (ShengShenJingShi.instance != null)
            {
                // TaskPanel is switched back on only when this hide actually destroyed a
                // ShengShenJingShi. Calling hide with nothing shown leaves TaskPanel as it is.
                GameObject.Destroy(ShengShenJingShi.instance.gameObject);
                ShengShenJingShi.instance = null;
                if (TaskPanel.instance != null)
                {
                    TaskPanel.instance.gameObject.SetActive(true);
                }
            }
        }
    }
    //美满情缘副本
    public void coupleFuben(bool isShow)
    {
        if (isShow == false)
        {
            if (couplePanel != null)
            {
                GameObject.Destroy(couplePanel.gameObject);
                couplePanel = null;
            }
        }
        else
        {
            if (couplePanel == null)
            {
                couplePanel = UICreate.create<CoupleInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    //蜀山挫妖
    public void ShuShanSuoYao(bool isShow)
    {
        if (isShow == false)
        {
            if (shushanPanel != null)
            {
                GameObject.Destroy(shushanPanel.gameObject);
                shushanPanel = null;
            }
        }
        else
        {
            if (shushanPanel == null)
            {
                // Placed at (-93,32) and renamed ShuShanSuoYao after creation.
                shushanPanel = UICreate.create<ShuShanInfoPanel>(content, -93, 32, 0);
                shushanPanel.gameObject.name = "ShuShanSuoYao";
            }
        }
    }
    //AI副本
    public void aiFuben(bool isShow) {
        if (isShow == false)
        {
            if (aiFubenPanel != null)
            {
                GameObject.Destroy(aiFubenPanel.gameObject);
                aiFubenPanel = null;
            }
        }
        else
        {
            if (aiFubenPanel == null)
            {
                aiFubenPanel = UICreate.create<AIFubenInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    //仙踪夺宝副本面板
    public void xianzhongFuben(bool isShow)
    {
        if (isShow == false)
        {
            if (xianzhongPanel != null)
            {
                GameObject.Destroy(xianzhongPanel.gameObject);
                xianzhongPanel = null;
            }
        }
        else
        {
            if (xianzhongPanel == null)
            {
				xianzhongPanel = UICreate.create<XianZhongInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    //direwolves pannel
    public void TowardsWelkin(bool isShow)
    {
        // No panel object or null check here; isShow goes straight out as the ShowTWInfoPanel
        // notification. The notification is posted on every call, including every hideTypePanel
        // call.
        AppFacade.getInstance().SendNotification("ShowTWInfoPanel",isShow);
    }
    public void fourXiang(bool isShow)
    {
        if (isShow == false)
        {
            if (fourxiangPanel != null)
            {
                GameObject.Destroy(fourxiangPanel.gameObject);
                fourxiangPanel = null;
            }
        }
        else
        {
            if (fourxiangPanel == null)
            {
                fourxiangPanel = UICreate.create<FourXiangInfoPanel>(content,0,-70,0);
                // On first creation only, this also posts menuOpen with a ModuleParam naming
                // BossMainWindow and ModuleParam.ACTION_CLOSE. A repeated show while the panel
                // exists sends nothing.
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", -1, ModuleParam.ACTION_CLOSE));
            }
        }
    }
    /// <summary>
    /// Also shifts TaskAndTeamPanel vertically, if it exists. Show sets y to 140 and hide sets y to
    /// 99. In both cases x is taken from the current local x of DataUtils.getTopLeftGo.
    /// </summary>
    public void TopWar(bool isShow)
    {
        if (isShow == false)
        {
            if (topWarPanel != null)
            {
                GameObject.Destroy(topWarPanel.gameObject); topWarPanel = null;
                if (TaskAndTeamPanel.instance != null)
                    TaskAndTeamPanel.instance.setLocation((int)DataUtils.getTopLeftGo.transform.localPosition.x, 99, 0);
            }
        }
        else
        {
            if (topWarPanel == null)
            {
                // Uses z = 300, while every other panel here is created at z = 0, and names the
                // object topWarPanel.
                topWarPanel = UICreate.create<TopWarPanel>(content, -115, 75, 300);
                topWarPanel.gameObject.name = "topWarPanel";
                if (TaskAndTeamPanel.instance != null)
                    TaskAndTeamPanel.instance.setLocation((int)DataUtils.getTopLeftGo.transform.localPosition.x, 140, 0);
            }
        }
    }

    public void DeliveryPanel(bool isShow)
    {
        if (isShow == false)
        {
            if (deliveryPanel != null)
            {
                GameObject.Destroy(deliveryPanel.gameObject); deliveryPanel = null;
            }
        }
        else
        {
            if (deliveryPanel == null)
            {
                // Placed at (550,255), far from the usual offset, and renamed deliveryPanel.
                deliveryPanel = UICreate.create<DeliveryPanel>(content, 550, 255, 0); deliveryPanel.gameObject.name = "deliveryPanel";
            }
        }
    }

    public void quartetChase(bool isShow)
    {
        if (isShow == false)
        {
            if (quartetChasePanel != null)
            {
                GameObject.Destroy(quartetChasePanel.gameObject);
                quartetChasePanel = null;
            }
        }
        else
        {
            if (quartetChasePanel == null)
            {
                quartetChasePanel = UICreate.create<QuartetChaseInfoPanel>(content, 0, -70, 0);
            }
        }
    }

    public void quartetRescuse(bool isShow)
    {
        if (isShow == false)
        {
            if (quartetRescusePanel != null)
            {
                GameObject.Destroy(quartetRescusePanel.gameObject);
                quartetRescusePanel = null;
            }
        }
        else
        {
            if (quartetRescusePanel == null)
            {
                quartetRescusePanel = UICreate.create<QuartetRescuseInfoPanel>(content, 0, -70, 0);
            }
        }
    }

    public void quartetEscape(bool isShow)
    {
        if (isShow == false)
        {
            if (quartetEscapePanel != null)
            {
                GameObject.Destroy(quartetEscapePanel.gameObject);
                quartetEscapePanel = null;
            }
        }
        else
        {
            if (quartetEscapePanel == null)
            {
                quartetEscapePanel = UICreate.create<QuartetEscapeInfoPanel>(content, 0, -70, 0);
            }
        }
    }
    
    /// <summary>
    /// hideTypePanel switches content off and showTypePanel never switches it back on. This is the
    /// only method in the class that reactivates content.
    /// </summary>
    public void setVisible(bool isVisible) {
        this.content.gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// 显示类型面板。
    /// </summary>
    /// <param name="vo">Vo.</param>
    public void showTypePanel(FubenTypeVo vo) {
        if (FuBenUtil.isYouLinHeFuBen(vo.sceneId))
        { //脱困副本
            expFuben(true);          
        }
        else if (vo.sceneId == 30201) {  //大乱斗
            rankFuben(true);
            // Scene 30201 also posts sHegemontAllRank with the result of
            // HegemontUtil.getfubenRankNextPage(0). Scenes 40003 and 40001 get the same rank panel
            // without this request.
            AppFacade.getInstance().SendNotification("sHegemontAllRank", HegemontUtil.getfubenRankNextPage(0));
        }
        else if (vo.sceneId == 40003)
        { //白虎踏月
            rankFuben(true);
        }
        else if (vo.sceneId == 40001)
        { //青龙破云
            rankFuben(true);
        }
        else if (FuBenUtil.isBeiJiFuBen(vo.sceneId))
        {  //北极寒峰
            beiJiFuben(true);
        }
        else if (FuBenUtil.isZhanYaoFuBen(vo.sceneId))
        {    //斩妖副本
            zuXianFuben(true);
        }
        else if (FuBenUtil.isZhuXianFuBen(vo.sceneId) ||
			FuBenUtil.isZhenMoFuben(0))
        { //诛仙副本
            zuXianFuben(true);
        }
        else if (FuBenUtil.isTaiXuFuBen(vo.sceneId)) {  //太虚妙境
            taiXuFuben(true);
        }
        else if (FuBenUtil.isShushan()) {  //蜀山锁妖
            ShuShanSuoYao(true);
        }
        else if (FuBenUtil.isCoupleFuben())
        {  //美满情缘
            coupleFuben(true);
        }
        else if (FuBenUtil.isFourxiangFuBen(0)) {  //四象虚空
            fourXiang(true);
        }
        else if (FuBenUtil.isGongBoss()) { //大Boss
            GongBoss(true);
        }
        else if (FuBenUtil.isXianzhong()) { //仙踪夺宝
            xianzhongFuben(true);
        }
        else if (FuBenUtil.isBeastIsland()) { //太虚秘境
            beastFuben(true);
        }
        else if (FuBenUtil.isTowardsWelkin())
        {  //天狼神界
            TowardsWelkin(true);
        }
        else if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId)))
        {  //Aifuben,left,top
            aiFuben(true);
        }
        else if (FuBenUtil.isTopWar())
        {  //巅峰战
            TopWar(true);
        }
        else if (FuBenUtil.isInSelfDelivery())
        {
            this.DeliveryPanel(true);
        }
        else if (FuBenUtil.isTaiXuMiShi())
        {
            factionsiegeFuben(true);
        }
        else if (FuBenUtil.isFactionSiegeFuben())
        {
            factionsiegeFuben(true);
        }
        else if (FuBenUtil.isDragonDen()) {
            dragonDen(true);
        }
        else if (FuBenUtil.isFactionGuard()) {
            FirePanel(true);
        }
        else if (FuBenUtil.isKillPeople()) {
            GetMoneyKillPeople(true);
        }
        else if (FuBenUtil.isPeakEliminate()) {
            // The opposite peak panel is hidden first, so switching between elimination and
            // promotion never leaves both panels up.
            peakPromot(false);
            peakEliminate(true);
        }
        else if (FuBenUtil.isPeakPromot()) {
            peakEliminate(false);
            peakPromot(true);
        }
        else if (FuBenUtil.isHunter())
        {
            Hunter(true);
        }
        else if (FuBenUtil.isDemon())
        {
            DemonShow(true);
        }
        else if (FuBenUtil.isBuryGod())
        {
            BuryGodShow(true);
        }
        else if (FuBenUtil.isFiveElement())
        {
            FiveElementsShow(true);
        }
        else if (FuBenUtil.isFactionVS())
        {
            factionVS(true);
        }
        else if (FuBenUtil.isShentai())
        {
            shentai(true);
        }
        else if (FuBenUtil.isFaeries())
        {
            faeries(true);
        }
        else if (FuBenUtil.isQuartetChase())
        {
            quartetChase(true);
        }
        else if (FuBenUtil.isQuartetResuce())
        {
            quartetRescuse(true);
        }
        else if (FuBenUtil.isQuartetEscape())
        {
            quartetEscape(true);
        }
    }
    /// <summary>
    /// 隐藏类型面板
    /// </summary>
    public void hideTypePanel() {
        rankFuben(false);
        expFuben(false);
        zuXianFuben(false);
        beiJiFuben(false);
        taiXuFuben(false);
        ShuShanSuoYao(false);
        GongBoss(false);
        TowardsWelkin(false);
        xianzhongFuben(false);
        fourXiang(false);
        beastFuben(false);
        coupleFuben(false);
        aiFuben(false);
        TopWar(false);
        factionVS(false);
        DeliveryPanel(false);
        factionsiegeFuben(false);
        FirePanel(false);
        GetMoneyKillPeople(false);
        dragonDen(false);
        peakEliminate(false);
        peakPromot(false);
        Hunter(false);
        DemonShow(false);
        BuryGodShow(false);
        FiveElementsShow(false);
        shentai(false);
        faeries(false);
        quartetChase(false);
        quartetRescuse(false);
        quartetEscape(false);
        // After this, showTypePanel alone leaves content inactive; setVisible(true) is needed to
        // turn it back on.
        content.SetActive(false);
    }
}
