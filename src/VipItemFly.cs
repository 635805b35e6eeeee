/*
 * Ends a fly effect: it stops the effect's iTween, destroys its object and, if the parent is named
 * "GiftsPanel", destroys that parent too.
 */
using UnityEngine;
using AssemblyCSharp;
public class VipItemFly : MonoBehaviour {

	void SwithOutEnd(){
		if(gameObject == null) return;
		
		iTween.Stop(this.gameObject);
		
		Destroy(this.gameObject);
		
		if(gameObject.transform.parent && gameObject.transform.parent.name == "GiftsPanel")
			Destroy (gameObject.transform.parent.gameObject);
	} 
}
