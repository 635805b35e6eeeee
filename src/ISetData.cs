/// <summary>
/// 数据设置接口类
/// </summary>
public interface ISetData
{
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
	void setData(object data);
}
