/*
 * Keeps a FIFO queue of combat power changes and shows one at a time through ChangeFighting.
 * canShow is false while a popup is up; Finish then shows the next entry or sets canShow again.
 * Every read of instance also sets ChangeFighting.finish to Finish.
 */
using System.Collections.Generic;

public class FightNumControl
{
	private static FightNumControl _instance;
	public static List<FightingNum> numList = new List<FightingNum>();
	public static bool canShow = true;
	
	public void ShowNum (FightingNum num)
	{
		numList.Add(num);
		if(canShow){
			canShow = false;
			FightingNum next = numList[0];
			ChangeFighting.GetInstance().ShowChange(next.curFight, next.changeFight, true);
			numList.RemoveAt(0);
		}
	}
	
	private static void Finish ()
	{
		if(numList.Count>=1)
		{
			FightingNum next = numList[0];
			ChangeFighting.GetInstance().ShowChange(next.curFight, next.changeFight, true);
			numList.RemoveAt(0);
		}
		else
		{
			canShow = true;
		}
	}
	
	public static FightNumControl instance
	{
		get
		{
			if(_instance == null)
				_instance = new FightNumControl();
			ChangeFighting.finish = Finish;
			return _instance;
		}
	}
}
