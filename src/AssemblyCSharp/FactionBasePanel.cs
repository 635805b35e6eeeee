/*
 * Base for faction tab panels: Start calls the virtual createChildren, which resets the scale to
 * one, and subclasses override the empty init, dispose, clean and title hooks.
 */
using UnityEngine;
namespace AssemblyCSharp{
public class FactionBasePanel : MonoBehaviour,ITabbed{
	
	public bool isInitOver = false;

	void Start () {
		createChildren();
	}

	protected virtual void createChildren()
	{
		gameObject.transform.localScale = Vector3.one;
	}
	
	public virtual void init()
	{
	}
	
	public virtual void dispose()
	{
	}
	
	public virtual bool isCreated()
	{
		return true;
	}
	public virtual string getTitle()
	{
        return "";
	}
	public virtual string getEnglishTitle()
	{
        return "";
	}
	public virtual void clean()
	{
	}
}
}
