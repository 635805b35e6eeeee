/*
 * Page-indicator dot holding a normal sprite and a selected sprite, with the selected one drawn
 * above at depth 2. setChoose creates both on first use and shows exactly one.
 */
using UnityEngine;

public class MailPagePrb : MonoBehaviour
{ 
	private UISprite normal;				//正常情况的标签
	private UISprite select;				//选中情况的标签

	void CreateChildren()//创建子控件
	{
		if (normal == null)
		{
			normal  = UICreate.createUISprite(gameObject, "btnDotNormal");
			normal.name = "Normal";
			normal.depth = 1;
		}
		if (select == null)
		{
			select = UICreate.createUISprite(gameObject, "btnDotSelected");
			select.name = "Selected";
			select.depth = 2;

		}
	}

	void Update ()
	{
	}
	
	public void setChoose(bool bo)//显示隐藏被选择的图片和正常的图片
	{
		CreateChildren();
		if (bo)
		{
			normal.gameObject.SetActive(false);
			select.gameObject.SetActive(true);
		}
		else
		{
			normal.gameObject.SetActive(true);
			select.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Needs setChoose to have run first, since the sprites are only created there.
	/// MakePixelPerfect then resizes each sprite to its new image.
	/// </summary>
	public void ResetSpriteShape(string sp_normal,string sp_select)//初始化图片
	{
		normal.spriteName = sp_normal;
		select.spriteName = sp_select;
		normal.MakePixelPerfect();
		select.MakePixelPerfect();
	}
}
