/*
 * Lets a tester edit a GameObject's scale, local position and rotation through on-screen text
 * fields, and drag the position with Ctrl plus the left mouse button. OnGUI edits the strings,
 * Update parses them into the transform each frame, and the reset button restores the values
 * captured in Start. get attaches the component disabled, so none of this runs until something
 * enables it.
 */
using System;
using UnityEngine;

public class TestModel : MonoBehaviour
{
	int startX = 700;
	int startY = 180;

	float scale = 1;
	private string scale2 = "";

	private string x = "";
	private string y = "";
	private string z = "";

	private string rx = "";
	private string ry = "";
	private string rz = "";

	private string x2;
	private string y2;
	private string z2;
	private string rx2;
	private string ry2;
	private string rz2;

	Vector3 p=Vector3.zero;

	static TestModel model;


	void Start ()
	{
		// Only the x scale is read, and Update applies it to all three axes.
		scale = gameObject.transform.localScale.x;

		setPosition (gameObject.transform.localPosition);

		scale2 = scale.ToString ();

		// These snapshots feed the reset button; the rotation fields are still empty here unless
		// setRotation ran earlier.
		x2 = x;
		y2 = y;
		z2 = z;

		rx2 = rx;
		ry2 = ry;
		rz2 = rz;

	}

	public void setPosition(Vector3 v){
		// Convert.ToInt32 rounds to the nearest integer (a .5 goes to the even neighbour), while
		// setRotation truncates: 2.6 gives "3" here but "2" there.
		x = System.Convert.ToInt32(v.x).ToString ();
		y = System.Convert.ToInt32(v.y).ToString ();
		z = System.Convert.ToInt32(v.z).ToString ();
	}

	public void setRotation(Vector3 r){
		rx = ((int)r.x).ToString ();
		ry = ((int)r.y).ToString ();
		rz = ((int)r.z).ToString ();
	}

	void OnGUI ()
	{
		GUI.Label (new Rect (startX + 70, startY + 50, 60, 30), "缩放");
		GUI.Label (new Rect (startX + 70, startY + 78, 200, 30), "ctrl + 鼠标左键移动位置");
		GUI.Label (new Rect (startX + 70, startY + 95, 60, 30), "坐标");
		GUI.Label (new Rect (startX + 70, startY + 140, 60, 30), "旋转");

		scale2 = GUI.TextField (new Rect (startX+100, startY + 50, 60, 30),scale2);

		x = GUI.TextField (new Rect (startX + 100, startY + 95, 45, 25), x);
		y = GUI.TextField (new Rect (startX + 150, startY + 95, 45, 25), y);
		z = GUI.TextField (new Rect (startX + 200, startY + 95, 45, 25), z);

		rx = GUI.TextField (new Rect (startX + 100, startY + 135, 45, 25), rx);
		ry = GUI.TextField (new Rect (startX + 150, startY + 135, 45, 25), ry);
		rz = GUI.TextField (new Rect (startX + 200, startY + 135, 45, 25), rz);

		if (GUI.Button (new Rect (startX+100, startY + 180, 60, 30), "重置")) {
			scale2 = scale.ToString ();

			x = x2;
			y = y2;
			z = z2;
			
			rx = rx2;
			ry = ry2;
			rz = rz2;
		}

	}
	public static TestModel get (GameObject g)
	{

		// Makes sure the object has a TestModel, then disables it, so get can be called again
		// without adding another one.
		if (g.GetComponent<TestModel> () == null)
			g.AddComponent<TestModel> ();
		g.GetComponent<TestModel> ().enabled = false;
		return g.GetComponent<TestModel> ();
	}

	void Update ()
	{
		gameObject.transform.localScale = Vector3.one * float.Parse (scale2);
		if (x != "" && y != "" && z != "") 
			gameObject.transform.localPosition = new Vector3 (int.Parse(x), int.Parse(y), int.Parse(z));
		if (rx != "" && ry != "" && rz != "") {
			// Rotation is reassigned before Rotate, so the entered angles are applied fresh each
			// frame instead of accumulating.
			gameObject.transform.localRotation = new Quaternion();
			gameObject.transform.Rotate(new Vector3 (int.Parse(rx), int.Parse(ry), int.Parse(rz)));
		}
		if(Input.GetMouseButton(0)&&Input.GetKey(KeyCode.LeftControl)){
			// p holds the mouse position when the drag starts, and Vector3.zero means no drag is
			// in progress.
			if(p==Vector3.zero)			
				p = Input.mousePosition;
		}else
			p=Vector3.zero;
		
		if(p!=Vector3.zero){
			// Adds the mouse movement in screen pixels since p to the text fields. Example: x "10"
			// with the mouse 5 px right of p becomes "15".
			x = ((int.Parse (x))+(Input.mousePosition-p).x).ToString();
			y = ((int.Parse (y))+(Input.mousePosition-p).y).ToString();
			
			// Moving p to the current position makes the next frame add only the new movement.
			p=Input.mousePosition;
		}
	}

}
