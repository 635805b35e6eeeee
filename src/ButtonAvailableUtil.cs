/*
 * Wraps a Button's click handler so that, after a click, no wrapped button responds for 0.4
 * seconds.
 */
using UnityEngine;

public class ButtonAvailableUtil : MonoBehaviour
{
    private UIEventListener.VoidDelegate onClick;

    /// <summary>
    /// This field is static, so all instances share it: one click on any wrapped button blocks
    /// every wrapped button until restoreBtn runs.
    /// </summary>
    private static bool btnAvailable = true;

	// Use this for initialization
	void Start ()
	{
	    Button button = gameObject.GetComponent<Button>();
	    if (button != null)
	    {
	        // Stores the existing handler before replacing it. Handlers assigned to the button
	        // after Start are not wrapped.
	        onClick = button.onClick;
	        button.onClick = this.tryClickBtn;
	    }
	}
    
    //----------------------action---------------------

    private void tryClickBtn(GameObject go)
    {
        if (btnAvailable && onClick != null)
        {
            onClick(go);
            btnAvailable = false;
            // The method is called by name, so renaming restoreBtn breaks the unlock.
            Invoke("restoreBtn", 0.4f);
        }
    }

    private void restoreBtn()
    {
        btnAvailable = true;
    }

    void OnDestroy()
    {
        // Resets the shared flag so a button destroyed inside the 0.4 s window cannot leave all
        // others blocked.
        btnAvailable = true;
    }
}
