/*
 * Shows a server-aligned clock and a colored ping figure, and drives the heartbeat that the ping
 * measures. Start registers the singleton, creates the label and schedules refresh every second
 * and hert every 2.5 seconds. hert stamps lastTime and asks GameLoader to send a heartbeat. The
 * public onHert turns the time since that stamp into diff, which refresh then displays.
 */
using UnityEngine;
using System;
using AssemblyCSharp;
public class PingTips : MonoBehaviour {

	public static PingTips instance;

	private UILabel lblTips;
	private Vector3 pos;

	long timeDiff = 0;
	long lastTime = 0;

	int diff;

	// Use this for initialization
	void Start () {

		instance = this;
		gameObject.name = "PingTips";

		pos = transform.localPosition;
		lblTips = UICreate.createNormalLabel(gameObject, "", 0, 0, 150, 30, 20);
		lblTips.fontSize = 18;


		InvokeRepeating ("refresh", 1f, 1f);
		InvokeRepeating ("hert", 1f, 2.5f);
	}
	
	void refresh(){
		if(timeDiff==0 && GlobalVar.server_tick >10000){
			// Computed once, after server_tick passes 10000: the shifted UTC tick count is divided
			// by 10,000,000 into seconds, and the gap to server_tick is subtracted from displayed
			// times.
			timeDiff = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000 - GlobalVar.server_tick;
		}
		// Up to 300 ms keeps the base color; 301 to 599 and 600 or more each get their own color
		// tag.
		if(diff<=300){
			lblTips.text = string.Format("[61df29]{1} Ping:{0}ms[-]",diff, DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss"));
		}else if(diff<600){
			lblTips.text = string.Format("[61df29]{1} Ping:[fff100]{0}ms[-][-]",diff, DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss"));
		}else{
			lblTips.text = string.Format("[61df29]{1} Ping:[ff0000]{0}ms[-][-]",diff, DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss"));
		}
	}

	public void onHert(){
		diff = DateDiff (DateTime.Now.Ticks ,lastTime);
		// Subtracts a fixed 70 ms with a floor of 20, e.g. 250 ms elapsed shows 180 and 60 ms
		// shows 20.
		diff = Math.Max(diff-70, 20);
	}

	//发送心跳
	void hert(){
		// While a TipDialog is open no heartbeat goes out and lastTime keeps its earlier value.
		if(TipDialog.IsOpen())
			return;
		lastTime = DateTime.Now.Ticks;
		if(GameLoader.Instance!=null)
			GameLoader.Instance.onHeart();
	}

	//计算时间差
	int DateDiff(long ticks1, long ticks2)
	{
		TimeSpan timeSpan1 = new TimeSpan(ticks1);
		TimeSpan timeSpan2 = new TimeSpan(ticks2);
		// Duration makes the gap absolute, and TotalMilliseconds is capped at int.MaxValue before
		// the cast.
		TimeSpan ts3 = timeSpan1.Subtract(timeSpan2).Duration();
		return (int)Math.Min(ts3.TotalMilliseconds, int.MaxValue);
	}

	public void showEverything(bool s){
		// A pos still at zero, as before Start runs, leaves the transform untouched.
		if (pos == Vector3.zero)
			return;
		
		// Hiding shifts the label 300 units on every axis instead of deactivating it.
		if (s)
			transform.localPosition = pos;
		else
			transform.localPosition = pos - Vector3.one *300;
	}
}
