using AssemblyCSharp;
using Proto;

/// <summary>
/// Consumable item record with a model path and a usability state.
/// </summary>
public class PropsVO : ToolVO
{
	public string model;  //道具的模型地址
	public int property = 0;  
	// 5-17  增加道具使用，展开冥想 按键按下、松起  记录是否道具栏中的道具是否已经失效
	// 1为失效   当日在线时间改变这边就++     5.23 直接为0表示失效  -1表示可用
	// -2为需要进入关系界面情意值满才能激活，-3为时间到了需要累积
	public int unUse = 0;
}
