/*
 * Makes a pack image draggable. On the first drag move it grows slightly and leaves its drag panel
 * for mTranParent with a fresh panel depth. It follows the pointer and records the parent of the
 * collider it enters. On release it restores its scale and broadcasts "OnDragImageEnd". Drags
 * within 0.7 seconds of MainWinUtil.lastClickTime are ignored, and ending a drag updates that
 * time.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class DragImage : ToolImage
{
	public bool _isLongPress = false;
	public bool _isDraging = false;
	public int inlayType = 0;

	private bool isResetParent = false;
	private Vector3 oldPos;
	public Transform mTranParent;
	private UIDragPanelContents dragContent;
	private Transform triggerTran;

	protected override void createChildren ()
	{
		base.createChildren ();
		// The collider matches the image size and is 5 deep.
		setBoxColliderPro (Vector3.zero, new Vector3 (w, h, 5));
	}

	void OnDrag(Vector2 delta){
		if(Time.realtimeSinceStartup - MainWinUtil.lastClickTime <= 0.7f)
			return;

		if (enabled && Value != null) {
			transform.localScale = new Vector3(1.1f,1.1f,1.1f);
			_isDraging = true;
			// Reparenting happens once per drag; OnDragEnd clears isResetParent.
			if (mTranParent != null && !isResetParent) {
				isResetParent = true;
				dragContent = gameObject.GetComponent<UIDragPanelContents>();
				if(dragContent != null)
					dragContent.enabled = false;
				gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth();
				setPackImageDepth(3);
				transform.parent = mTranParent;
				NGUITools.MarkParentAsChanged(gameObject);
			}
			
			// The screen delta is divided by both scale factors to get local units; a zero result
			// moves nothing.
			oldPos = delta / GlobalVar.scaleRatio / GlobalVar.winScale;
			if (oldPos == Vector3.zero)
				return;
			oldPos += transform.localPosition;
			transform.localPosition = new Vector3 (oldPos.x, oldPos.y);
		}
	}

	void OnTriggerEnter(Collider other) {
		if (_isDraging) {
			triggerTran = other.transform.parent;
		}
	}

	void OnDragEnd(){
		if (_isDraging) {
			isResetParent = false;
			OnDragDropRelease(gameObject.GetComponent<DragImage> ());
			_isDraging = false;
			MainWinUtil.lastClickTime = Time.realtimeSinceStartup;
		}
	}

	private void OnDragDropRelease (DragImage go)
	{
		transform.localScale = Vector3.one;
		Hashtable value = new Hashtable ();
		value ["self"] = go;
		AppFacade.getInstance ().SendNotification ("OnDragImageEnd", value);
	}
}
