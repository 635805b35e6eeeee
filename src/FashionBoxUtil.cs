/*
 * Keeps a single selection highlight sprite for the fashion box cells. ShowLightBg creates it on
 * the first show, then reparents and repositions it under whichever parent it is given; hiding
 * only deactivates it.
 */
using UnityEngine;

public class FashionBoxUtil
{
    private static FashionBoxUtil instance;
    public static FashionBoxUtil Instance {
        get {
            if (instance == null)instance = new FashionBoxUtil();
            return instance;
        } 
    }

    private UISprite lightBg;

    public void ShowLightBg(GameObject parent, bool isShow, int z = 0) {
        if (isShow) {
            if (lightBg == null) {
                lightBg = UICreate.createUISprite(parent, "cellSelect", 88, -55);
                lightBg.SetDimensions(170, 188);
            } else {
                lightBg.gameObject.SetActive(true);
            }

            // Reparenting on every show moves the one highlight onto the cell that was just
            // chosen.
            lightBg.gameObject.transform.parent = parent.transform;
            lightBg.transform.localPosition = new Vector3(88f, -55f, z);
            lightBg.depth = 1;

        } else {
            if (lightBg != null) {
                lightBg.gameObject.SetActive(false);
            }
            
        }
    }

}
