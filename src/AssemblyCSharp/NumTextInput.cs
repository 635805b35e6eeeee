using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Number field: shows a whole number kept between 0 and its max; a click opens the number
	/// keypad (NumberInput), whose number is taken and confirmCallBack told.
	/// </summary>
	public class NumTextInput : MonoBehaviour
	{
		public UILabel numTxt;
		public VoidCallback confirmCallBack;
		/// <summary>Called once the field is made.</summary>
		public VoidCallback onComplete;
		public int _depth = 0;

		private int num = 0;
		private int max = int.MaxValue;
		private int w = 100;
		private int h = 30;
		private UISprite bg;
		private BoxCollider box;
		private UIEventListener listener;
		private bool clickable = true;

		void Start ()
		{
			bg = UICreate.createUISprite (gameObject, Style.getValue ("TextInput", "upSkin"));
			bg.name = "bg";
			bg.type = UIBasicSprite.Type.Sliced;
			bg.SetDimensions (w, h);
			bg.depth = _depth;
			numTxt = UICreate.createLabel (gameObject, num.ToString (), 0, 0, w, h, 20);
			numTxt.name = "num";
			numTxt.pivot = UIWidget.Pivot.Center;
			numTxt.transform.localPosition = Vector3.zero;
			numTxt.depth = _depth + 1;
			box = gameObject.AddComponent<BoxCollider> ();
			box.size = new Vector3 (w, h, 0f);
			box.enabled = clickable;
			listener = UIEventListener.Get (gameObject);
			if (clickable)
				listener.onClick = numClick;
			if (onComplete != null)
				onComplete ();
		}

		public int text {
			get { return num; }
			set {
				num = Mathf.Clamp (value, 0, max);
				if (numTxt != null)
					numTxt.text = num.ToString ();
			}
		}

		public void setMax (int max)
		{
			this.max = max;
			text = num;
		}

		/// <summary>Opens the keypad; its number becomes the field's.</summary>
		public void numClick (GameObject go)
		{
			NumberInput.confirmHandle = onKeyInput;
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam (ModuleParam.NUMBER_INPUT, 0, ModuleParam.ACTION_OPEN));
		}

		private void onKeyInput (int v)
		{
			text = v;
			if (confirmCallBack != null)
				confirmCallBack ();
		}

		/// <summary>The field stops opening the keypad.</summary>
		public void DelListener ()
		{
			clickable = false;
			if (listener != null)
				listener.onClick = null;
			if (box != null)
				box.enabled = false;
		}

		public void setSize (int w, int h)
		{
			this.w = w;
			this.h = h;
			if (bg != null) {
				bg.SetDimensions (w, h);
				box.size = new Vector3 (w, h, 0f);
			}
		}

		public void setLocation (float x, float y, float z = 0f)
		{
			transform.localPosition = new Vector3 (x, y, z);
		}
	}
}
