/*
 * Shows a VIP badge. Start adds the badge sprite to this object and a number sprite as a child one
 * depth above it. SetType then chooses the badge image and the number image from vipType.
 */
using AssemblyCSharp;
using UnityEngine;

public class VIPSprite : MonoBehaviour
{
    int _depth = 2;
    UISprite vipSprite;
    public int vipType = 0;
    int width;
    int height;
    UISprite typeNum;

    void Start()
	{
		vipSprite = gameObject.AddComponent<UISprite>();
        vipSprite.atlas = MyUISettings.atlas2;
		vipSprite.depth = _depth;
		vipSprite.name = "vipSprite";

        typeNum = UICreate.createUISprite(gameObject, "v-0",-4,-20, null, MyUISettings.number);
		typeNum.depth = _depth +1;

        // A SetType call made before Start only stores vipType, because vipSprite is still null
        // then; this call applies the stored value.
        SetType( vipType);
	}


    //设置图片大小  未用到
    public void SetSize( int w, int h )
    {
        width = w;
        height = h;
    }
    //设置depth值
    public void setDepth(int d)
    {
        // Only takes effect if called before Start, which reads _depth once when it creates both
        // sprites.
        _depth = d;
    }
    //类型图片的值
    public void SetType (int vipType)
    {
        this.vipType = vipType;
        if (vipSprite == null) return;

        // Levels under 100 show vipType % 100, and levels of 100 or more add one: 5 shows 5, 105
        // shows 6, 100 shows 1. A result of 0 shows vip0 and leaves the number sprite unchanged.
        int shownNumber = vipType % 100 + (vipType < 100 ? 0 : 1);
        
        if (shownNumber == 0)
        {
            vipSprite.spriteName = "vip0";
        }
        else
        {

            vipSprite.spriteName = "vip1";
            typeNum.spriteName = "v-" + shownNumber;
        }

        vipSprite.MakePixelPerfect();
        typeNum.MakePixelPerfect();
    }



}
