/*
 * Shows one faction-fight member as a draggable list cell, with a background picture chosen by
 * side and gender and labels for name and level. setData and setHead can be called before the
 * widgets exist. Each one saves its arguments in a field and returns early if the widgets are
 * missing, and createChildren applies both saved values once the widgets are built. The current
 * player's own row is tinted green.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FactionFightUserItem : DragListCell
    {
        private UILabel nameLabel;
        private UILabel lvLabel;
		private MemberItemVO _data;
		private UIAtlasSimpleBg winbg;
		private bool _isBlue ;
		private int _gender ;
			
       
        public FactionFightUserItem()
        {

        }

        /// <summary>
        /// The background is built first and the labels after it. Each widget is created only while
        /// its field is null, so calling this again adds no duplicates. The two calls at the end
        /// apply any data or side passed in before the widgets existed.
        /// </summary>
        protected override void createChildren()
        {
            onClick = onAllClick;
			if( winbg == null )
			{
				winbg = UICreate.createUIAtlasSimpleBg(this.gameObject, "" , 100, 22, 198,80 , 0);
				winbg.setDepth(1);
			}
			if (nameLabel == null)
            {
                nameLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
                nameLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                nameLabel.name = "nameLabel";
                nameLabel.transform.localPosition = new Vector3(11, 45, 0);
                // A fixed depth of 2 keeps the label above the background, which sits at depth 1.
                nameLabel.depth = 2;
            }

            if (lvLabel == null)
            {
                lvLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
                lvLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                lvLabel.name = "lvLabel";
                lvLabel.transform.localPosition = new Vector3(42, 21, 0);
                lvLabel.depth = 2;
            }
            base.createChildren();
			// A null _data is ignored by setData, so a cell that never got data stays blank.
			setData( _data );
			setHead( _isBlue , _gender );
        }

        private void onAllClick(GameObject go)
        {
        }

        protected override void setData(object data)
        {
            MemberItemVO vo = data as MemberItemVO;
            // A null or non-MemberItemVO argument leaves the previous data and label text
            // unchanged.
            if (vo == null) return;
			_data = vo;
			// _data is stored before this check so that createChildren can apply it later.
			if (nameLabel == null || lvLabel == null) return;
            nameLabel.text = vo.name;
            lvLabel.text = vo.lv + LanUtil.getValue(100660);

            // The match is by display name against the player's nickname, so any member with the
            // same name is also highlighted.
            if (_data.name == PlayerData.getInstance().data.nickname)
            {
                nameLabel.color = Color.green;
                lvLabel.color = Color.green;
            }
            else
            {
                nameLabel.color = Color.white;
                lvLabel.color = Color.white;
            }
        }

		/// <summary>
		/// Gender 1 or 2 picks one of two atlas pictures for the side, and any other gender clears
		/// the picture. Whatever the gender, the labels move to x = 85 on the blue side and to x =
		/// 30 on the other side.
		/// </summary>
		public void setHead( bool isBlue , int gender ){
			_isBlue = isBlue;
			_gender = gender;
            if (winbg == null) return;
			if( isBlue ){
				if( gender == 1 ){
					winbg.Url = UrlManager.ModuleAtlasPath("factionFight","buleman", "uiatlas");

				}else if( gender == 2 ){
					winbg.Url = UrlManager.ModuleAtlasPath("factionFight","buleFemale", "uiatlas" );
				}else{
					winbg.Url = "";
				}
                nameLabel.transform.localPosition = new Vector3(85, 30, 0);
                lvLabel.transform.localPosition = new Vector3(85, 10, 0);
                
			}else{
				if( gender == 1 ){
					winbg.Url = UrlManager.ModuleAtlasPath("factionFight","redman", "uiatlas" );
				}else if( gender == 2 ){
					winbg.Url = UrlManager.ModuleAtlasPath("factionFight","redFemale", "uiatlas" );
				}else{
					winbg.Url = "";
				}
                nameLabel.transform.localPosition = new Vector3(30, 30, 0);
                lvLabel.transform.localPosition = new Vector3(30, 10, 0);
                
			}


		}


        public void setLocation(int x, int y, int z = 0)
        {
            this.gameObject.transform.localPosition = new Vector3(x, y, z);
        }

        /// <summary>
        /// Only the background is released here; the labels stay as children of the cell's game
        /// object.
        /// </summary>
        public override void clean()
        {
			if( winbg != null ){
				winbg.Clean();
				winbg = null;
			}
        }

    }
}
