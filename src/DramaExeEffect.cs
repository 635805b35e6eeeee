/*
 * Locks player movement and registers onTimer with repeat count 0 as a per-tick callback. Both
 * onTimer and onEnd have empty bodies.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class DramaExeEffect{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;

	private int index = 0;
	public void start(){
		FrameTimerManager.getTimer().add(1,0,onTimer);
		DramaControl.getInstance().canMove = false;
	}

	private void onTimer(){
	}

	private void onEnd(){
	}
	
	/// <summary>
	/// Returns the first AnimalPlayer whose cid equals the argument, or null. Unlike the blood
	/// check, it does not match on nickname.
	/// </summary>
	private AnimalPlayer getMonster(string cid){
		Dictionary<string,ThingPlayer> list = ThingUtil.things(); 
		foreach(KeyValuePair<string,ThingPlayer> item in list){ 
			AnimalPlayer animal = item.Value as AnimalPlayer;
			if(animal != null && animal.data.cid == cid){
				return animal;
			}
		}
		return null;
	}
}
