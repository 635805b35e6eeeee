/*
 * After data.delay ticks, sets the particle emission of the first child of the object named "100"
 * to zero. Five ticks after that, it destroys the object.
 */
using UnityEngine;

public class DramaExeCloud
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	private GameObject cloud;

	public void start(){
		FrameTimerManager.getTimer().add((int)(data.delay),1,stop);
		FrameTimerManager.getTimer().add((int)(data.delay + 5),1,destroy);
	}

	private void stop(){
		cloud = GameObject.Find("100");
		cloud.transform.GetChild(0).particleSystem.emissionRate = 0;
	}

	private void destroy(){
		GameObject.Destroy(cloud);
	}
}
