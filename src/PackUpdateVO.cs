/*
 * Carries one pack slot update: pack type, slot index, item id, count and bind, plus optional
 * equipment data, a suit and extra attributes.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PackUpdateVO
{
	public int packType;
	public int index;
	public string id;
	public int count;
	public int bind;
	/**
	 * 1 新的 0旧的
	 *  */
	public int new_tag = 1;
    
    public PackEquipUpdateVO equipData;
    public ProtoSuit suit;

	public float increaseHrut;// 直接增加伤害
	// 直接减免伤害
	public float reduceHurt;
    /// <summary>
    /// 翅膀幻化用的附加属性
    /// </summary>
    public List<int> additionalList;
    public PackUpdateVO(int packType = 0, int index = 0, string id = null, int count = 0, int bind = 0)
	{
		this.packType = packType;
		this.index = index;
		this.id = id;
		this.count = count;
		this.bind = bind;
	}

	/// <summary>
	/// Formats only the five basic fields, for example [packType:1,index:3,id:abc,count:2,bind:0].
	/// </summary>
	public string toString2()
	{
		return "["
				+ "packType:" + packType +",index:" + index + ",id:" + id + ",count:" + count + ",bind:" + bind
				+ "]";
	}
}
