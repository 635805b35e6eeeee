using UnityEngine;
//游戏状态 

public class Globle : MonoBehaviour {
    /// <summary>
    /// Shared static state; it survives scene reloads until reset by hand.
    /// </summary>
    public static int lastNum = 3;  //生成3个动物
    public static bool gameOver = false;//判断游戏是否结束
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
