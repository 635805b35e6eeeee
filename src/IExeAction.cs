/// <summary>
/// 执行对象接口类
/// </summary>
public interface IExeAction
{
	// 开始执行    
	void start();
	
	// 销毁
	void dispose();
}
