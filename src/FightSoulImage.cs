/*
 * Draws an item icon topped by a checkbox, used to pick fight souls for refining. Selection writes
 * into the static FightSoulPanel.refineList by item index. onCheckBoxClick toggles the state,
 * updates the list via click and asks the panel to refresh, while Select sets a state from code
 * without that refresh. setData may come before or after Start, since Start copies Value into the
 * icon and each later update is null-checked.
 */
using AssemblyCSharp;
using UnityEngine;

public class FightSoulImage : MonoBehaviour
{
	private ToolImage image;

	private ToolVO Value;

	private UIAtlasSimpleBg grid;

	private UIAtlasSimpleBg box;

	private bool _selected;

	private bool selected
	{
		get
		{
			return _selected;
		}
		set
		{
			// Without a Value the selection cannot change, so empty slots stay unselected.
			if (Value != null)
			{
				_selected = value;
				if (box != null)
				{
					box.Url = UrlManager.ModuleAtlasPath("otherToolIcon", value ? "CheckBox_selectedImage" : "CheckBox_defaultImage");
				}
			}
		}
	}

	private void Start()
	{
		image = base.gameObject.AddComponent<ToolImage>();
		image.name = "image";
		image.setSize(55, 55);
		image.setPackImageDepth(3);
		image.cellType = CellType.Cell_Prop;
		image.ShowSingleGrid = false;
		image.gameObject.AddComponent<UIDragPanelContents>();
		image.Value = Value;
		image.isBgImageShow = false;
		image.setBoxColliderPro(Vector3.zero, new Vector3(55f, 55f));
		box = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("otherToolIcon", "CheckBox_defaultImage"), -13f, -14f, 28, 28, 0f);
		box.depth = 7;
		BoxCollider boxCollider = box.gameObject.AddComponent<BoxCollider>();
		boxCollider.gameObject.AddComponent<UIDragPanelContents>();
		boxCollider.size = new Vector3(35f, 35f);
		UIEventListener.Get(boxCollider.gameObject).onClick = onCheckBoxClick;
		box.gameObject.SetActive(Value != null);
		grid = UICreate.createUIAtlasSimpleBg(image.gameObject, UrlManager.ModuleAtlasPath("otherToolIcon", "single_grid"), 0f, 0f, 1, 1, 0f);
		grid.setSize(55, 55);
		grid.depth = 2;
	}

	private void onCheckBoxClick(GameObject go)
	{
		selected = !selected;
		click();
		AppFacade.getInstance().SendNotification("refreshFightSoulPanel");
	}

	private void click()
	{
		if (Value == null)
		{
			return;
		}
		if (selected)
		{
			if (!FightSoulPanel.refineList.Contains(Value.index))
			{
				FightSoulPanel.refineList.Add(Value.index);
				// Example: with currCount 3 and two indices listed, adding a third makes the
				// counts equal and sends refreshFSSelectState false; the test is exact equality.
				if (FightSoulPanel.refineList.Count == FightSoulUtil.currCount)
				{
					AppFacade.getInstance().SendNotification("refreshFSSelectState", false);
				}
			}
		}
		else
		{
			FightSoulPanel.refineList.Remove(Value.index);
			// Removing the last index sends refreshFSSelectState true.
			if (FightSoulPanel.refineList.Count == 0)
			{
				AppFacade.getInstance().SendNotification("refreshFSSelectState", true);
			}
		}
	}

	public void Select(bool select)
	{
		// Acts only on a real change, so the list is not updated twice for the same state.
		if (select != selected)
		{
			selected = select;
			click();
		}
	}

	public void setData(object data)
	{
		Value = (data as ToolVO);
		if (image != null)
		{
			image.Value = Value;
		}
		if (box != null)
		{
			box.gameObject.SetActive(Value != null);
		}
	}

	private void OnDestroy()
	{
		if (image != null)
		{
			image.Clean();
			image = null;
		}
		if (grid != null)
		{
			grid.Clean();
			grid = null;
		}
	}
}
