/*
 * Builds one list row that shows a faint horizontal divider and two centered text labels, a
 * narrower one on the left and a wider one on the right; setData leaves both labels with their
 * initial empty text.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FactionBidListCell : DragListCell
	{
		UILabel lblRound;
		UILabel lblDetail;
		protected override void createChildren ()
		{
			base.createChildren ();
            // The divider sits 23 units below the row origin and is stretched to 615 by 2 at half
            // alpha after creation, so the 1 by 1 size passed here is only a starting value.
            UISprite line = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line", "uiatlas"), 0, -23, 1, 1, 0);
            line.alpha      = .5f;
            line.SetDimensions(615, 2);

            lblRound                        = UICreate.createNormalLabel(gameObject, "", 0, 0, 150, 30, 20);
			lblRound.pivot                  = UIWidget.Pivot.Center;
			lblRound.transform.localPosition= new Vector3(-204, -8, 0);

            lblDetail                       = UICreate.createNormalLabel(gameObject, "", 0, 0, 425, 30, 20);
            lblDetail.pivot                 = UIWidget.Pivot.Center;
			lblDetail.transform.localPosition= new Vector3(72, -8, 0);
		}
		protected override void setData(object obj)
		{
		}
	}
}
