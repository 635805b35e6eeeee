/*
 * Finds the Label0 object's UILabel at Start and, on each OnClick, shows "clicked" followed by a
 * rising counter.
 */
using UnityEngine;
public class TestLabel : MonoBehaviour
{
    public string str = "55555";

    public UILabel label;

    public int count = 0;

    void Start()
    {
        label = GameObject.Find("Label0").GetComponent<UILabel>();
    }

    void Update()
    {
    }

    void OnClick()
    {
        label.text = "clicked" + count;
        count++;
    }
}
