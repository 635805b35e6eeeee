/*
 * Debug viewer for the scene hierarchy: Start takes a snapshot of all GameObjects and lists the
 * top-level ones as Node rows. Clicking a row's arrow adds or toggles its children, and clicking a
 * name passes that object to TestModel.get. Rows are repositioned only when the static needLayout
 * flag is set, which the next Update turns into one Node.layout pass. Holding the left mouse
 * button drags the panel, and the refresh sprite rebuilds it from a new snapshot.
 */
using UnityEngine;

public class TestUI : MonoBehaviour
{
	public static Object[] obj;
	GameObject NodeObj;
	public static bool needLayout = false;
	void Start()
	{
		gameObject.AddComponent<UIPanel>().depth = 200;
		UISprite fresh = UICreate.createUISprite(gameObject, "refresh", 135, -138, onFresh);
		fresh.depth = 2;
		
		obj = GameObject.FindObjectsOfType(typeof(GameObject));
		NodeObj = UICreate.createGameObject(gameObject, -30, -115, 0);
		// This empty first child takes row 0 in layout, so the first scene row lands 20 below it.
		UICreate.createGameObject(NodeObj, 0, 0, 0);
		Node.createNode(NodeObj, null);
	}

	void onFresh(GameObject ob)
	{
		var panel = UICreate.create<TestUI>(DataUtils.getTopLeftGo, 0, 0, 0);
		panel.transform.localPosition = transform.localPosition;
		Destroy(this.gameObject);
	}

	Vector3 lastMousePosition = Vector3.zero;
	void Update()
	{
		if (needLayout)
		{
			needLayout = false;
			Node.layout(NodeObj.transform);
		}
		if (Input.GetMouseButton(0))
		{
			// Vector3.zero marks not dragging; after that, each frame moves the panel by the mouse
			// delta, so a move from (100,200) to (110,195) shifts it by (10,-5).
			if (lastMousePosition == Vector3.zero) lastMousePosition = Input.mousePosition;
		}
		else
		{
			lastMousePosition = Vector3.zero;
		}
		if (lastMousePosition != Vector3.zero)
		{
			transform.localPosition += (Input.mousePosition - lastMousePosition);
			lastMousePosition = Input.mousePosition;
		}
	}
}

class Node : MonoBehaviour
{
	UISprite icon;
	UILabel lblName;
	GameObject node;
	public void create(GameObject parent, GameObject node, int index)
	{
		this.node = node;
		this.gameObject.name = node.name;
		// The icon becomes child 0 of the node, which is why child rows are counted from index 1.
		icon = UICreate.createUISprite(parent, "up", 30, 0, onClick);
		icon.SetDimensions(25, 15);
		icon.color = Color.black;
		if (node.transform.childCount == 0)
		{
			icon.SetDimensions(1, 1);
			icon.transform.localPosition = Vector3.zero;
		}
		lblName = UICreate.createLabel(icon.gameObject, node.name, 15, 0, 100, 30, 20);
		lblName.color = Color.red;
		lblName.gameObject.AddComponent<BoxCollider>();
		lblName.GetComponent<BoxCollider>().size = new Vector3(100, 20);
		lblName.GetComponent<BoxCollider>().center = new Vector3(50, 0);
		UIEventListener.Get(lblName.gameObject).onClick = onTips;
	}

	void onTips(GameObject g)
	{
		if(node != null)TestModel.get(node);
	}

	void onClick(GameObject g)
	{
		if (icon.spriteName == "down")
		{
			icon.spriteName = "up";
			showNode(false);
		}
		else
		{
			icon.spriteName = "down";
			// Children built earlier are only reactivated; otherwise they are created from the
			// snapshot by matching the parent's name.
			if (transform.childCount > 1) showNode(true);
			else createNode(gameObject, lblName.text);
		}
		TestUI.needLayout = true;
	}

	void showNode(bool b)
	{
		for (int i = 1; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(b);
	}

	//算出自己本身的高度
	public int getHeight()
	{
		int h = 20;
		if (icon.spriteName == "down")
		{
			for (int i = 1; i < transform.childCount; i++)
			{
				// Expanded rows add the heights of their child rows, and a collapsed row counts as
				// 20.
				h += transform.GetChild(i).GetComponent<Node>().getHeight();
			}
			return h;
		}
		else return 20;
	}

	public static void layout(Transform parent)
	{
		int h = 0;
		for (int i = 0; i < parent.childCount; i++)
		{
			parent.GetChild(i).localPosition = new Vector3(30, -h, 0);
			// Only nodes with child rows beyond the icon recurse; everything else, the icon
			// included, takes one 20-unit row.
			if (parent.GetChild(i).childCount > 1)
			{
				h += parent.GetChild(i).GetComponent<Node>().getHeight();
				layout(parent.GetChild(i));
			}
			else h += 20;
		}
	}

	public static void createNode(GameObject parent, string name)
	{
		int row = 1;
		for (int i = 0; i < TestUI.obj.Length; i++)
		{
			GameObject go = TestUI.obj[i] as GameObject;
			// Unity's null check also catches objects destroyed since the snapshot was taken.
			if (go == null || go.name == "New Game Object")
			{
				continue;
			}
			if (name == null && go.transform.parent == null)
			{
				Node n = UICreate.createGameObject(parent, 30, -row * 20, 0).AddComponent<Node>();
				n.create(n.gameObject, go, row);
				row++;
			}
			else if (go.transform.parent != null && go.transform.parent.name == name)
			{
				Node n = UICreate.createGameObject(parent, 30, -row * 20, 0).AddComponent<Node>();
				n.create(n.gameObject, go, row);
				row++;
			}
		}
	}
}
