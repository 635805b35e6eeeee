/*
 * Locks movement and opens a DiagramPanel inside a new UI panel at depth 20. When the panel
 * reports done, onOver is called and the object the panel passed is destroyed.
 */
using UnityEngine;

public class DramaExeDiagram
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	
	public void start(){
		DramaControl.getInstance().canMove = false;

		UIPanel panel;
		panel = panel = NGUITools.AddChild<UIPanel>(DataUtils.getMainUIGo);
		panel.depth = 20;
		
		UICreate.create<DiagramPanel>(panel.gameObject,0,0,0).onOver = onClick;
	}

	private void onClick(GameObject g){
		onOver(null);
		GameObject.Destroy(g);
	}
}
