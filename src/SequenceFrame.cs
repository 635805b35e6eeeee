/*
 * Animates a sprite sheet on a material by scaling _MainTex to one cell and stepping the texture
 * offset one column at a time, at fps. It either plays a single row, chosen by play, or walks
 * every row when playAll is set, and it loops unless isLoop is false.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

	/// <summary>
	/// 适用于序列帧精灵图的序列帧动画。使用前先设定好行列数。
	/// 原理：利用Material中_MainTex的Scale和Offset做位移，oe：new Vector2 (0.33f, 0.33f)   new Vector2 (0.66f, 0.66f)
	/// </summary>
	public class SequenceFrame : MonoBehaviour 
	{
		public int rowCount = 3;	//行数
		public int colCount = 4;	//列数
		public int fps = 3;
		public bool isLoop = true;  //是否循环播放
		public bool playAll = false;  //是否播放整张精灵图
		public Material mat;
		private float curTime = 0f;
		private float lastTime = 0f;
		private int curRow = 0;
		private int curCol = 0;
		private bool isEnd = false;
	    public Dictionary<string, int> animationDic = new Dictionary<string, int>();   //key:animation name,value:row

		void Start()
		{
			if (mat != null)
			{
				// One cell per tile. For example, 4 columns and 3 rows give a scale of (0.25,
				// 0.333).
				mat.SetTextureScale ("_MainTex", new Vector2 (1f / colCount, 1f / rowCount));
				mat.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
			} else {
				GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (1f / colCount, 1f / rowCount));
				GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
			}
		}

		void Update()
		{
			if (isEnd)
				return;

			// Time accumulates only on frames that do not advance. Each step therefore waits for
			// the interval to be exceeded plus the advancing frame, so playback runs slightly
			// slower than fps.
			if (curTime >= lastTime + 1f / fps)
			{
				curCol ++;
				
				if (curCol >= colCount)
				{
					curCol = 0;
					
					// When not looping, the method returns before updating the offset, so the last
					// column stays displayed.
					if (!isLoop)
					{
						isEnd = true;
						
						return;
					}

					// Without playAll the row never changes here; it is set only by play.
					if (playAll)
					{
						curRow ++;
						
						if (curRow >= rowCount)
							curRow = 0;
					}
				}

			    if (mat != null)
			        mat.SetTextureOffset ("_MainTex", new Vector2 (curCol * 1f / colCount, curRow * 1f / rowCount));
			    else
			        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(curCol*1f/colCount, curRow*1f/rowCount));

                lastTime = curTime;
			}
			else
			{
				curTime += Time.deltaTime;
			}
		}

        /// <summary>
        /// Switches to the row mapped to name without resetting the column. An unknown name throws
        /// KeyNotFoundException.
        /// </summary>
        public void play(string name)
	    {
	        curRow = animationDic[name];
	    }
	}
