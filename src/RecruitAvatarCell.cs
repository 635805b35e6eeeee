/*
 * A list row for one recruitable role, with labels for name, level, career and force and a
 * checkbox. setData fills the labels from a ProtoRpmRoleInfo, and selected toggles a highlight
 * background together with the checkbox. Half a second after creation the checkbox collider is
 * switched off, so the box follows the row's selection instead of its own clicks.
 */
using UnityEngine;
using Proto;

	public class RecruitAvatarCell:ListCell
	{
		private UISprite bg;
		
		private UISprite lineBg;
		
		private UILabel lblName;
		
		private UILabel lblLvl;
		
		private UILabel lblBattle;
		
		private CheckBox box;

		private UILabel lblcareer;
		
		public RecruitAvatarCell()
		{
			
		}
		
		protected override void createChildren()
		{
			lblName = UICreate.createYellowLabel(gameObject,LanUtil.getValue("101411"),26,-25,100 ,30,20);
			lblName.effectStyle = UILabel.Effect.None;
			
			lblLvl = UICreate.createYellowLabel(gameObject,LanUtil.getValue("102601"),268,-25,100 ,30,20);
			lblLvl.effectStyle = UILabel.Effect.None;
			lblLvl.pivot = UIWidget.Pivot.Center;
			lblLvl.transform.localPosition = new Vector3(268,-25,0);

			lblcareer = UICreate.createYellowLabel(gameObject,"",161,-25,100 ,30,20);
			lblcareer.effectStyle = UILabel.Effect.None;
			lblcareer.pivot = UIWidget.Pivot.Center;
			lblcareer.transform.localPosition = new Vector3(161,-25,0);

			
			lblBattle = UICreate.createYellowLabel(gameObject,LanUtil.getValue("102602") ,0,0,100 ,30,20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.effectStyle = UILabel.Effect.None;
			lblBattle.transform.localPosition = new Vector3(381,-25,0);
			
			// Highlight drawn behind the labels (depth -1) and shown only while the row is
			// selected.
			bg = UICreate.createUISprite(gameObject,"defaultBaseboard6",0,0,null,null);
			bg.SetDimensions(432,25,1);

			bg.transform.localPosition = new Vector3(225f,-25f,0.5f);
			
			bg.gameObject.SetActive(false);

			bg.depth = -1;

			box = UICreate.createCheckBox(gameObject,"",466,-25);

			Invoke("check",0.5f);
		}

		/// <summary>
		/// Runs once, 0.5 s after createChildren, through Invoke.
		/// </summary>
		private void check(){
			box.GetComponent<BoxCollider>().enabled = false;
		}
		
		/// <summary>
		/// Careers 1 to 3 map to localized names; any other value gives an empty label.
		/// </summary>
		private string ShowCareer(int a)
		{
			string str = "";
			switch (a)
			{
			case 1:
				str = LanUtil.getValue(110310);
				break;
			case 2:
				str = LanUtil.getValue(110311);
				break;
			case 3:
				str = LanUtil.getValue(110312);
				break;
				
			}
			return str;
		}

		protected override void setData(object data)
		{
			ProtoRpmRoleInfo t = data as ProtoRpmRoleInfo;

			lblName.text = t.role_name;
			
			lblLvl.text = Show(t.level) ;

			lblcareer.text = ShowCareer (t.career);

			lblBattle.text = t.force.ToString();
		}
		
		/// <summary>
		/// Splits lvl at 1000: 2045 gives 2 and 45, formatted with text 110215; 45 gives only 45,
		/// formatted with text 110216.
		/// </summary>
		public string Show(int lvl){
			int temp = lvl / 1000;
			int zhuan = lvl % 1000;
			if(temp > 0)
				return string.Format(LanUtil.getValue(110215) , temp , zhuan);
			else
				return string.Format(LanUtil.getValue(110216) , zhuan);
		}
		
		public bool isChecked(){
			return box.Selected;
		}
		
		public  override void selected(bool b)
		{
			bg.gameObject.SetActive(b);
			
			box.Selected = b;
		}

		/// <summary>
		/// Only tints the checkbox background; the checked state is left unchanged.
		/// </summary>
		public void SetEnable(bool isEnable){
			if(isEnable)
				box.bg.color = UnityEngine.Color.white;
			else
				box.bg.color = UnityEngine.Color.grey;
		}
		
		
	}
