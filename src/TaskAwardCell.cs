/*
 * A list cell that builds one fixed 50-by-50 image from the images path when its children are
 * created.
 */
using UnityEngine;

public class TaskAwardCell : ListCell {
	
	private Image img;
	protected override void createChildren()
	{
		img = UICreate.createImage (gameObject,UrlManager.GetImagesPath("u11.png"),0,0,50,50);
	}

	protected override void setData (object data)
	{
		
	}
	
}
