/*
 * Attached by FightControl.onAttackTimer to certain animals' avatars. On Start it finds the thing
 * by parsing the GameObject name as a role id, plays action 1 and, for the second cid, adds smoke
 * and later firework effects. After 6 or 4 seconds dispose removes the thing and adds it again
 * from its AnData.
 */
using UnityEngine;
using AssemblyCSharp;
public class DelayDispose : MonoBehaviour {

	ThingPlayer thing;

	// Use this for initialization
	void Start () {
	
		long id = long.Parse(gameObject.name);
		thing = ThingUtil.getThingById(id);
		if(thing.data.cid=="505000002")
		{
			walk();
			Invoke("dispose", 6f);
		}else{
			UICreate.createEffect(thing.self.transform.Find("root/root_rennwu/Dummy001").gameObject, UrlManager.ModelPath ("chuanYunJianSmoke","effects"),0,0,0).transform.localRotation = new Quaternion(0,0,0, 0);
			Invoke("walk", 1f);
			Invoke("addEffect", 2f);
			Invoke("dispose", 4f);
		}
	}
	
	void addEffect()
	{
		UIEffect effect = UICreate.createEffect(thing.avatar,UrlManager.ModelPath ("yanHua","effects"),0,400,0);
		effect.transform.localRotation = new Quaternion(0,0,0, 0);
		effect.transform.Rotate(new Vector3(0, 0, 180f));
	}
	
	void walk()
	{
		thing.animationControl.SetAction(1, 1, false);
	}

	void dispose()
	{
		AnData an = thing.data as AnData;
		ThingUtil.removeThing(an.roleId);
		ThingUtil.addAnimal(an);
	}
}
