/*
 * An image that shows a reward icon chosen by reward type, with a count label in its bottom-right
 * corner that stays hidden while the count is zero. The counts setter can run before
 * createChildren. In that case the value is only stored in _counts, and the label picks it up when
 * it is created.
 */
using UnityEngine;
using AssemblyCSharp;

public class TaskAwardGrid : Image {
	

	UILabel conutText;

	public ToolVO value;

	private int _counts=0;

	private UISprite toolImg;
	
	
	
	protected override void createChildren()
	{
		base.createChildren();

		conutText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30,20);
		conutText.name = "conutText";
		conutText.pivot = UIWidget.Pivot.BottomRight;
		conutText.transform.localPosition = new Vector3(25,-25,-3.1f);
		conutText.text = _counts.ToString();
		conutText.gameObject.SetActive(!(_counts==0));
	}

	/// <summary>
	/// A type string that matches none of the checks leaves Url as it was.
	/// </summary>
	public void setType(string type)
	{
		if(type=="gold"){
			Url = UrlManager.GetImagesPath("money/gold.png");
		}
		if(type=="gift"){
			Url = UrlManager.GetImagesPath("money/gift.png");
		}
		else if(type=="copper"){
			Url = UrlManager.GetImagesPath("money/copper.png");
		}
		else if(type=="b_copper"){
			Url = UrlManager.GetImagesPath("money/b_copper.png");
		}
		else if(type=="exp"){
			Url = UrlManager.GetImagesPath("money/exp.png");
		}
		else if(type=="anima"){
			Url = UrlManager.GetImagesPath("money/anima.png");
		}
		
	}
	
	/// <summary>
	/// The object is activated only after its image has finished loading.
	/// </summary>
	protected override void CompleteCallBack (LoadParam param)
	{
		base.CompleteCallBack (param);
		gameObject.SetActive(true);
	}

	
	public int counts
	{
		get{	
			return _counts;	
		}
		set{
			_counts = value;
			// The label is null until createChildren runs, so only the stored count changes here.
			if(conutText!=null){
				conutText.text = _counts.ToString();
				conutText.gameObject.SetActive(!(_counts==0));
			}
		}
	}
	
}
