/*
 * Waits until a monster, found by cid or nickname, falls below data.step percent of its max hp,
 * polling every 2 ticks until that happens.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class DramaExeCheckBlood:global::IExeAction
{	
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	private AnimalPlayer animal;

	public void start(){
		DramaExeFuben0.currentExe = this;
		FrameTimerManager.getInstance().add(2,0,check);
	}

	private void check(){
		// The first tick only looks up the monster. If nothing matches, later ticks keep looking.
		if(animal == null)
		{
			animal = getMonster(data.cid);
		}
		else
		{
			if(data.step > 0)
			{
				// The 0.1 factors cancel, so this compares hp/maxHp with step/100. For example,
				// 250 of 1000 hp against step 30 gives 0.25 < 0.3, which ends the wait; a step of
				// 0 or less never ends it.
				if(animal.anData.hp * 0.1f / animal.anData.maxHp / 0.1f < data.step / 100f)
				{
					FrameTimerManager.getInstance().remove(check);
					if(onOver != null) onOver(null);
				}
			}
		}
	}

	private bool flag = false;
	private AnimalPlayer getMonster(string cid){
		Dictionary<string,ThingPlayer> list = ThingUtil.things(); 
		foreach(KeyValuePair<string,ThingPlayer> item in list){ 
			AnimalPlayer animal = item.Value as AnimalPlayer;
			if(animal != null && (animal.data.cid == cid || animal.data.nickname == cid)){
				return animal;
			}
		}
		return null;
	}

	public void dispose(){
		FrameTimerManager.getInstance().remove(check);
	}
}
