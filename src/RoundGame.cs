/*
 * Handles a one-time click on a prize item that counts down Globle.lastNum; DoHello shows a
 * weighted prize text and hides this object.
 */
using UnityEngine;

public class RoundGame : MonoBehaviour {
	

	
	public GameObject gbText;
	
	public GameObject zhezhao;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Random.Range(0, 10) picks an index evenly, so 1 comes up 10%, 2 20%, 3 30% and 4 40%.
	/// </summary>
	private int[] NumArray = new int[10] { 1, 2, 2, 3, 3, 3, 4, 4, 4, 4 };
	
	private void DoHello()
	{
		gbText.SetActiveRecursively(true);
		gbText.GetComponent<UILabel>().text = NumArray[Random.Range(0, 10)] + "等奖";
		gameObject.SetActiveRecursively(false);

		if (Globle.lastNum == 0) 
		{
			Globle.gameOver = true;	
		}
	}
	
	
	public bool isClick = false;
	
	void OnClick()
	{
		if (isClick == false) 
		{
			// zhezhao is shown when this click uses up the last count.
			if (Globle.lastNum == 1) 
			{
				zhezhao.gameObject.SetActiveRecursively(true);	
			}
			Globle.lastNum --;
			isClick = true;
		}
	}
	
}
