/*
 * Sizes blood and energy bar sprites in proportion to current over maximum values. Start either
 * builds a background and blood sprite itself when isLoadChild is set, or finds the existing
 * playerBlood and playerEnergy children. setValue and SetEnergy then resize the bars against the
 * widths set by SetMaxWidth.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class PlayerInfoPrefab:MonoBehaviour
	{
		public UISprite playerBlood;
		public UISprite playerEnergy;
		public bool isLoadChild = true;
		public long thingId;
		/**
		 * 最大长度
		 */
		private int bloodWidth = 96;
		private int energyWidth=77;
		/// <summary>
		/// Scratch width shared by both setters.
		/// </summary>
		private float currentExp;
		
		void Start()
		{
			if(isLoadChild)
			{
				this.gameObject.name = "PlayerInfoPrefab";
				
				//添加血条
				UISprite bg = UICreate.createUISprite(gameObject, "user_bg_s", 0, 0, null, null);
				bg.gameObject.name = "bg";
				
				playerBlood = UICreate.createUISprite(gameObject, "npcBlood", 0, 0, null, null);
				playerBlood.SetDimensions(96,12);
				playerBlood.name = "playerBlood";
				playerBlood.pivot = UIWidget.Pivot.TopLeft;
				playerBlood.transform.localPosition = new Vector3(-18f, 12f, 1f);
				playerBlood.depth = 0;
			}else{
				// Requires children named playerBlood and playerEnergy.
				playerBlood = transform.Find("playerBlood").GetComponent<UISprite>();
				playerEnergy = transform.Find("playerEnergy").GetComponent<UISprite>();
			}
		}
		
		public void SetMaxWidth(int blood,int energy)
		{
			bloodWidth = blood;
			energyWidth = energy;
		}
		
		public void setValue(int value, int maxValue)
		{
			if(playerBlood!=null)
			{
				float blood = value / (float)maxValue;
				// For example, value 30 of 60 gives 0.5 and a width of 48 at the default 96;
				// values above the maximum clamp to the full width.
				currentExp = bloodWidth * (blood > 1 ? 1 : blood);
				// A zero width hides the bar instead of sizing it.
				if(currentExp == 0)	playerBlood.gameObject.SetActive(false);
				else
				{
					playerBlood.gameObject.SetActive(true);
					playerBlood.SetDimensions((int)currentExp,12);
				}
			}
		}
		
		public void SetEnergy(long mp,long maxMp)
		{
			if(playerEnergy!=null)
			{
				float energy = mp/(maxMp*1.0f);
				currentExp = energyWidth * (energy > 1 ? 1 : energy);
				if(currentExp == 0)
					playerEnergy.gameObject.SetActive(false);
				else
				{
					playerEnergy.gameObject.SetActive(true);
					playerEnergy.SetDimensions((int)currentExp,12);
				}
			}
		}
		
		public void forceUpdate(){
			if(playerBlood!=null)
			{
				// Resets both bars to 96 whatever SetMaxWidth set.
				playerBlood.SetDimensions(96,12);
			}
			if(playerEnergy!=null)
			{
				playerEnergy.SetDimensions(96,12);
			}
		}
	}
}
