/*
 * Full-screen diagram image with a pulsing label; clicking the image reports to onOver and stops
 * both timers, so onOver must be assigned before that click.
 */
using UnityEngine;

public class DiagramPanel : MonoBehaviour
{
	public UIEventListener.VoidDelegate onOver;

	private UILabel lbl;

	private Image img;

	private float a = 0.1f;

	private int z = 1;

	private void Start()
	{
		base.gameObject.transform.localPosition = new Vector3(0f, 0f, -100f);
		img = UICreate.create<Image>(base.gameObject, 0f, 0f);
		img.onClick = onClick;
		img.setSize(960, 640);
		img.Url = UrlManager.GetImagesPath("/diagram.jpg");
		lbl = UICreate.createLabel(base.gameObject, LanUtil.getValue(107582), 0, 0, 100, 30, 20);
		lbl.transform.localPosition = new Vector3(0f, 0f, -120f);
		lbl.transform.localScale = new Vector3(1.7f, 1.7f, 1f);
		lbl.depth = 2;
		FrameTimerManager.getInstance("default").add(3, 0, onFresh);
		FrameTimerManager.getTimer("default").add(2, 1, onCheck);
	}

	private void onCheck()
	{
		// Added on a delayed one-shot timer; the 2000 by 1000 collider is larger than the 960 by
		// 640 image.
		BoxCollider boxCollider = img.gameObject.AddComponent<BoxCollider>();
		boxCollider.center = new Vector3(0f, 0f, -5f);
		boxCollider.size = new Vector3(2000f, 1000f, 1f);
	}

	private void onFresh()
	{
		// Alpha rises by 0.05 per tick from 0.1; once above 1 it falls until it is at or below
		// 0.3, so it swings between about 0.3 and 1, applied one tick after it is computed.
		lbl.color = new Color(lbl.color.r, lbl.color.g, lbl.color.b, a);
		a += 0.05f * z;
		if (a > 1f)
		{
			z = -1;
		}
		else if (a <= 0.3)
		{
			z = 1;
		}
	}

	private void onClick(GameObject g)
	{
		onOver(base.gameObject);
		FrameTimerManager.getTimer("default").remove(onCheck);
		FrameTimerManager.getInstance("default").remove(onFresh);
	}
}
