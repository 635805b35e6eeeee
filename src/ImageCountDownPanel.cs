/*
 * Attaches a number image above the title of the thing whose ID is set. Set ID and then call Init.
 * SetData does nothing until Init has created the image, and Clean destroys the attached object.
 */
using AssemblyCSharp;
using UnityEngine;

public class ImageCountDownPanel
{
    //物体的ID
    public long ID = 0;
    private GameObject targetObj;
    private NumberImage image;

    public void Init()
    {
        ThingPlayer thing = ThingUtil.getThingById(ID);
        // Returns without creating anything if the thing is not fully initialized or has no title
        // label.
        if (thing.isInitComplete == false)
            return;
        Transform titleTransform;
        UILabel titleLabel = thing.GetTitle();
        if (titleLabel == null)
            return;
        titleTransform = titleLabel.transform;
        targetObj = UICreate.createGameObject(titleTransform.gameObject, -10, 63, 0);
        image = UICreate.create<NumberImage>(targetObj, 0, 0, 0);
        image.numWidth = 20;
        image.prefix = "b";
    }

    public void SetData(int num)
    {
        if (image != null)
            image.setNum(num, "");
    }

    public void Clean()
    {
        GameObject.Destroy(targetObj); 
    }
}
