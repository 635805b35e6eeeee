/// <summary>
/// One guild member as shown in the member list and passed to the action menu. In the list,
/// leftTime 0 shows a fixed text instead of a duration.
/// </summary>
public class MemberItemVO{
	/**
	 * 角色ID
	 * */
	public long id;
		
	/**
	 * 角色姓名
	 * */
	public string name;
		
	/**
	 * 职位
	 * */
	public int post;
		
	/**
	 * 角色等级
	 * */
	public int lv;
		
	/**
	 * 战力
	 * */
	public int fighting;
		
	/**
	 * 角色当前贡献
	 * **/
	public int currentDonate;
		
	/**
	 * 角色累计贡献
	 * */
	public int totalDonate;

	/**
	 * 离线时间
	 * */
	public int leftTime;
	
	/**
	 * 性别
	 * */
	public int gender;

}
