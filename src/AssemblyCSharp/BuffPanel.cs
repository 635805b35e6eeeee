/*
 * Shows a row of buff icons in one container, one image for each buff id, and opens a tip window
 * when an icon is clicked. setData hides every cached image, then reuses or creates an image for
 * each entry and places the entries 45 units apart in list order. Images and countdown labels stay
 * cached by buff id across calls. In kill-people mode, buffs with a timeOverpic config entry get a
 * label showing the time left. The BuffPanelCountDown component on the container calls CountTime
 * once a second through the static Instance until no such buff has time left.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
public class BuffPanel
{
	private int px;
	private int py;
	private int pz;
	private GameObject content;
	/// <summary>
	/// Cached icon for each buff id. Entries are never removed; setData only hides them, so an id
	/// that leaves the list keeps an inactive image.
	/// </summary>
	private Dictionary<int, Image> allImage;
	private Dictionary<string, object> config;
	/// <summary>
	/// The last list passed to setData. It is null until then, so setData must run before
	/// getVoById, CountTime, HasBuff or a click uses it.
	/// </summary>
	private List<BuffVo> data;
	/// <summary>
	/// Countdown label for each buff id, parented to that buff's image. Labels are created only for
	/// timed buffs in kill-people mode and are never removed.
	/// </summary>
	private Dictionary<int, UILabel> allLabel;
	private BuffPanelCountDown buffPanelCountDown;
	/// <summary>
	/// Set by the constructor to the newest panel; BuffPanelCountDown reaches CountTime through it.
	/// </summary>
	public static BuffPanel Instance;
	private bool isEnable = true;
	public BuffPanel(GameObject parent)
	{
		this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
		this.content.name = "buffPanel";
		this.content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		this.allImage = new Dictionary<int, Image>();
		this.allLabel = new Dictionary<int, UILabel>();
		this.config = ConfigManager.getInstance().getMiniJson("buff");
		this.buffPanelCountDown = this.content.AddComponent<BuffPanelCountDown>();
		BuffPanel.Instance = this;
	}
	/// <summary>
	/// Loads the config again on first use if the constructor's load returned null. Every config
	/// lookup in this class goes through here.
	/// </summary>
	private Dictionary<string, object> getConfig()
	{
		if (this.config == null)
		{
			this.config = ConfigManager.getInstance().getMiniJson("buff");
		}
		return this.config;
	}
	private Image addImage(string url)
	{
		// The create position is replaced at once by the origin; setData later moves the image to
		// its slot.
		Image image = UICreate.createImage(this.content, url, 58, -45, 40, 40);
		image.setLocation(0f, 0f, 0f);
		image.onClick = new UIEventListener.VoidDelegate(this.onHeadImageClick);
		image.enable = true;
		return image;
	}
	private UILabel AddLabel(GameObject go)
	{
		// The label sits 34 units above the image's centre and starts empty until CountTime fills
		// it.
		UILabel timeLabel = UICreate.createLabel(go, string.Empty, 0, 0, 100, 30, 20);
		timeLabel.pivot = UIWidget.Pivot.Center;
		timeLabel.transform.localPosition = new Vector3(0f, 34f, 0f);
		timeLabel.color = Color.red;
		timeLabel.text = string.Empty;
		return timeLabel;
	}
	private Vector2 getNextPos(int index)
	{
		// Turns a slot index into an x offset on one row, 45 units apart: index 2 gives (90, 0).
		return new Vector2(index * 45f, 0f);
	}
	private void refreshPos()
	{
		// Places every cached image, hidden ones too, in dictionary enumeration order rather than
		// in the order of data.
		int index = 0;
		using (Dictionary<int, Image>.Enumerator enumerator = this.allImage.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, Image> current = enumerator.Current;
				Vector2 nextPos = this.getNextPos(index);
				current.Value.setLocation(nextPos.x, nextPos.y, 0f);
				index++;
			}
		}
	}
	/// <summary>
	/// Reads "{0}", "{1}" and so on from the tip text. One format pass fills in all values, so the
	/// values apply in list order.
	/// </summary>
	private void onHeadImageClick(GameObject go)
	{
		using (Dictionary<int, Image>.Enumerator enumerator = this.allImage.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, Image> current = enumerator.Current;
				if (current.Value.gameObject == go)
				{
					// The clicked icon is found by comparing GameObjects, and its text comes from
					// the "<id>.tip" config entry.
					string tip = JsonUtil.getString(this.getConfig(), current.Key + ".tip");
					BuffVo buffVo = this.getVoById(current.Key);
					if (buffVo == null)
					{
						continue;
					}
					object[] args = new object[buffVo.valueList.Count];
					for (int i = 0; i < buffVo.valueList.Count; i++)
					{
						args[i] = buffVo.valueList[i];
					}
					// When there are no values, Format is not called and the tip text stays as it
					// is.
					if (args.Length > 0)
					{
						tip = string.Format(tip, args);
					}
					// time stays -1 unless the buff has an end time. Buff 5011 always gets its own
					// suffix and -1, even when it has an end time.
					long time = -1L;
					if (buffVo.buffId == 5011)
					{
						tip += LanUtil.getValue(110965);
					}
					else if (buffVo.endTime != -1L)
					{
						tip += LanUtil.getValue(100754);
						time = buffVo.endTime;
					}
					IntroduceWindow.getInstance(tip, time).show();
					break;
				}
			}
		}
	}
	/// <summary>
	/// Linear search that returns the first entry with the id, or null. With duplicate ids, only
	/// the first one counts.
	/// </summary>
	private BuffVo getVoById(int id)
	{
		BuffVo result = null;
		for (int i = 0; i < this.data.Count; i++)
		{
			if (this.data[i].buffId == id)
			{
				result = this.data[i];
				break;
			}
		}
		return result;
	}
	public void setData(List<BuffVo> datalist)
	{
		// A null list leaves the icons, data and timer as they were.
		if (datalist == null)
		{
			return;
		}
		using (Dictionary<int, Image>.Enumerator enumerator = this.allImage.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, Image> current = enumerator.Current;
				current.Value.gameObject.SetActive(false);
			}
		}
		this.data = datalist;
		for (int i = 0; i < datalist.Count; i++)
		{
			BuffVo buffVo = datalist[i];
			// The file name is the "<id>.pic" config value plus ".png", looked up under the buff/
			// images folder.
			string picName = JsonUtil.getString(this.getConfig(), LanUtil.StringProfile(new string[] { buffVo.buffId.ToString(), ".pic" })) + ".png";
			// A buff counts as timed only when it has a timeOverpic entry and kill-people mode
			// holds. haveTime is then the end tick minus the current tick: end 1200 and current
			// 1000 give 200, which CountTime lowers by one per call. The flag is set on the
			// caller's BuffVo and is not reset here.
			if (JsonUtil.getString(this.getConfig(), LanUtil.StringProfile(new string[] { buffVo.buffId.ToString(), ".timeOverpic" })) != null && FuBenUtil.isKillPeople())
			{
				buffVo.isOverPic = true;
				buffVo.haveTime = (int)buffVo.endTime - GlobalVar.cur_tick;
			}
			string url = UrlManager.GetImagesPath(LanUtil.StringProfile(new string[] { "buff/", picName }));
			Image image = null;
			if (this.allImage.TryGetValue(buffVo.buffId, out image))
			{
				image.Url = url;
				if (buffVo.isOverPic && FuBenUtil.isKillPeople() && !this.allLabel.ContainsKey(buffVo.buffId))
				{
					this.allLabel.Add(buffVo.buffId, this.AddLabel(image.gameObject));
				}
			}
			else
			{
				image = this.addImage(url);
				// The label is created when a timed buff first needs one, whether its image is
				// new here or was cached earlier.
				if (buffVo.isOverPic && FuBenUtil.isKillPeople())
				{
					UILabel timeLabel = this.AddLabel(image.gameObject);
					this.allLabel.Add(buffVo.buffId, timeLabel);
				}
				// Duplicate ids in one list share this image, which ends up at the slot of the
				// later entry.
				this.allImage.Add(buffVo.buffId, image);
			}
			// The slot comes from the list index, so icons follow list order and not cache order.
			image.setLocation(this.getNextPos(i).x, this.getNextPos(i).y, 0f);
			image.gameObject.SetActive(true);
		}
		// Outside kill-people mode, this call neither starts nor stops the countdown.
		if (FuBenUtil.isKillPeople())
		{
			this.CountDown(datalist);
		}
	}
	/// <summary>
	/// Starts the per-second timer if any timed buff has time left, otherwise stops it. Open does
	/// not restart a timer that is already running.
	/// </summary>
	private void CountDown(List<BuffVo> list)
	{
		bool hasTimeLeft = false;
		using (List<BuffVo>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				BuffVo current = enumerator.Current;
				if (current.isOverPic)
				{
					if (current.haveTime > 0)
					{
						hasTimeLeft = true;
					}
				}
			}
		}
		if (hasTimeLeft)
		{
			this.buffPanelCountDown.Open();
		}
		else
		{
			this.buffPanelCountDown.Close();
		}
	}
	/// <summary>
	/// Lowers each timed buff's haveTime by one and shows it with transSeconds12. The check uses
	/// the value before the decrement: haveTime 1 shows 0 and keeps the timer for one more call,
	/// and that call closes it.
	/// </summary>
	public void CountTime()
	{
		bool hasTimeLeft = false;
		foreach (BuffVo current in this.data)
		{
			if (current.isOverPic)
			{
				if (current.haveTime > 0)
				{
					current.haveTime = current.haveTime - 1;
					this.allLabel[current.buffId].text = TimeTransform.getInstance().transSeconds12(current.haveTime);
					hasTimeLeft = true;
				}
			}
		}
		if (!hasTimeLeft)
		{
			this.buffPanelCountDown.Close();
		}
	}
	private void onSec()
	{
		for (int i = 0; i < this.data.Count; i++)
		{
			BuffVo buffVo = this.data[i];
			// Any negative result is clamped to 0, including the one from an end time of -1.
			buffVo.endTime -= 1L;
			if (this.data[i].endTime < 0L)
			{
				this.data[i].endTime = 0L;
			}
		}
	}
	public void setLocation(int x, int y, int z = 0)
	{
		this.px = x;
		this.py = y;
		this.pz = z;
		this.content.gameObject.transform.localPosition = new Vector3(x, y, z);
	}
	/// <summary>
	/// True when the last list from setData holds the id.
	/// </summary>
	public bool HasBuff(int id)
	{
		return this.getVoById(id) != null;
	}
}
}
