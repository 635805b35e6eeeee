/*
 * Turns an NGUI press into long-press messages to this GameObject: holding for time seconds within
 * 10 pixels of the start sends onLongPress(true), and a later release sends onLongPress(false).
 */
using UnityEngine;
/// <summary>
/// 用来处理长按屏幕事件
/// </summary>
public class ScreenLongPress : MonoBehaviour {
    public float time = 0.5f;
    private bool isPressing = false;
    private float drapTIme = 0.0f;
    private Vector3 mousePosition;
    private bool isLongPressing = false;

    void OnPress(bool isPressed)
    {
        
        isPressing = isPressed;
        // A press while the component is disabled takes the else branch, so no timing starts.
        if (this.enabled && isPressing)
        {
            drapTIme = 0.0f;
            mousePosition = Input.mousePosition;
        }
        else
        {
            drapTIme = 0.0f;
            if (isLongPressing)
            {
                isLongPressing = false;
                this.SendMessage("onLongPress", false, SendMessageOptions.DontRequireReceiver);
            }

        }
    }

    void Update()
    {
        if (isPressing)
        {
            drapTIme += Time.deltaTime;
        }
       
        if (drapTIme >= time)
        {
            // If the pointer has moved away, the check repeats every frame while the press is
            // held.
            if (Vector3.Distance(mousePosition, Input.mousePosition) < 10f)
            {
                isLongPressing = true;
                drapTIme = 0;
                mousePosition = Vector3.zero;
                // Stops the timer so true is sent only once per press.
                isPressing = false;
                this.SendMessage("onLongPress",true, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
   
}
