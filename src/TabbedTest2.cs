/*
 * Second sample ITabbed panel that behaves like TabbedTest. It differs only in button position,
 * title id and the English title "tab2".
 */
using UnityEngine;


public class TabbedTest2 : MonoBehaviour, ITabbed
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
        // Placed 50 to the left of and 50 below TabbedTest's button.
        button.setLocation(150, -100, -10);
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
        return LanUtil.getValue(110212);
    }

    public string getEnglishTitle()
    {
        return "tab2";
    }
}
