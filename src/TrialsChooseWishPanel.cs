using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Wish step of the trial task: after the server has taken the wish the panel shows again a moment
/// later, marked when the wish hit a critical award.
/// </summary>
public class TrialsChooseWishPanel : MonoBehaviour
{
	public static TrialsChooseWishPanel instance;

	private const float SHOW_DELAY = 1f;

	/// <summary>Whether the last wish hit a critical award.</summary>
	public bool critAward;

	public TrialsChooseWishPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "TrialsChooseWishPanel";
		transform.localScale = Vector3.one;
	}

	/// <summary>Hides the panel and shows it again after a short delay.</summary>
	public void delayShow(bool isCrit)
	{
		critAward = isCrit;
		gameObject.SetActive(false);
		// The panel is inactive meanwhile, so the timer runs on the frame timer, not on Invoke.
		FrameTimerManager.getInstance("default").add((int)(SHOW_DELAY * FrameTimer.DEFAULT_FRAME_RATE), 1, showAgain);
	}

	private void showAgain()
	{
		if (this != null && gameObject != null)
			gameObject.SetActive(true);
	}

	void OnDestroy()
	{
		FrameTimerManager.getInstance("default").remove(showAgain);
		if (instance == this)
			instance = null;
	}
}
