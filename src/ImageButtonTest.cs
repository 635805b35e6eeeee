/*
 * Swaps a UISprite's sprite name on NGUI hover and press events, falling back to the first child
 * sprite when none is assigned.
 */
using UnityEngine;

public class ImageButtonTest : MonoBehaviour
{
    //可将sprite指定到按钮下的image或texture
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    void Start()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
    }

    void OnHover(bool isOver)
    {
        if (target != null)
        {
            target.spriteName = isOver ? hoverSprite : normalSprite;
        }
    }
    void OnPress(bool pressed)
    {
        if (target != null)
        {
            // Releasing the press returns to normalSprite even while the pointer still hovers.
            target.spriteName = pressed ? pressedSprite : normalSprite;
        }
    }
}
