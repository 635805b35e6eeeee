/*
 * Minimal ITabbed panel for TabbedPane: Start adds one labelled button, the title comes from
 * LanUtil.getValue, and init and dispose do nothing.
 */
using UnityEngine;


public class TabbedTest : MonoBehaviour,ITabbed
{
    Button button;
    void Start()
    {
        createChildren();
    }

    protected void createChildren()
    {
        this.gameObject.transform.localScale = Vector3.one;
        button = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 60, 24);
        button.setLocation(200, -50, -10);
        button.setSize(150, 30);
        button.setText("list button");
    }

    public void init()
    {

    }

    public void dispose()
    {
        
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(110211);

    }

    /// <summary>
    /// TabbedPane uses this string as the panel GameObject's name.
    /// </summary>
    public string getEnglishTitle()
    {
        return "tab1";
    }

   

    
}
