/*
 * Manages a pair of arrow buttons that collapse or expand a list of icons beside them. The
 * constructor builds both arrows on the parent, but only the one for the side given as type (LEFT
 * or RIGHT) starts visible. A click flips isHide. refreshCurrentState then shows or hides every
 * registered icon and swaps which arrow is visible, and onChange reports the new hidden state.
 * show lays an outer visibility over that collapsed or expanded state.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

namespace AssemblyCSharp
{
    public class ArrowsIcon
    {
        public const int LEFT = 1;
        public const int RIGHT = 2;
        private CustomInlayButton rightArrowsIcon;
        private CustomInlayButton leftArrowsIcon;
        private List<CustomInlayButton> iconList;
		/// <summary>
		/// Side constant, LEFT or RIGHT. For RIGHT, the right arrow shows while expanded and the
		/// left arrow while collapsed; for LEFT it is the reverse.
		/// </summary>
		private int _type;
        public bool isHide = false;
        public changeCallback onChange;
		int depth;
		
		public ArrowsIcon(GameObject parent,int type){
			_type = type;
			rightArrowsIcon = MainWinUtil.getInlayIcon(parent,"rightArrows","arrow2_0","arrow2_0","",42,23,54,160,false);
			rightArrowsIcon.onClick = onClickHandler;
			if(_type == RIGHT){
				rightArrowsIcon.gameObject.SetActive(true);
			}else{
				rightArrowsIcon.gameObject.SetActive(false);
			}
			
			leftArrowsIcon = MainWinUtil.getInlayIcon(parent,"leftArrows","arrow2_1","arrow2_1","",23,42,54,160,false);
			leftArrowsIcon.onClick = onClickHandler;
			if(_type == LEFT){
				leftArrowsIcon.gameObject.SetActive(true);
			}else{
				leftArrowsIcon.gameObject.SetActive(false);
			}
			
			isHide = false;
			// depth still holds its default 0 here, so the arrows start at depth 0 until setDepth
			// is called again.
			setDepth(depth);
		}

		public void setDepth(int d){
			depth = d;
			// Both arrows are created together in the constructor, so checking one of them guards
			// both.
			if(rightArrowsIcon != null){
				rightArrowsIcon.setDepth(d);
				leftArrowsIcon.setDepth(d);
			}
		}

        private void onClickHandler(GameObject go)
        {
            ActivityIcon ai = go.GetComponent<CustomInlayButton>();
			// Clicks do nothing until an icon list exists, because refreshCurrentState reads
			// iconList.Count.
			if(iconList != null){
	            isHide = !isHide;
				refreshCurrentState();
				if(onChange != null){
					onChange(isHide);
				}
			}
        }
		
		public void show(bool isShow){
			// While collapsed the icons are already off. Showing restores only the arrow for the
			// collapsed state, and hiding turns off both arrows.
			if(isHide){
				if(isShow){
					refreshCurrentState();
				}else{
					rightArrowsIcon.gameObject.SetActive(isShow);
					leftArrowsIcon.gameObject.SetActive(isShow);
				}
			}else{
				// While expanded, the icons follow isShow; when shown, only the arrow for this side
				// stays on.
				CustomInlayButton btn;
				int i = 0;
				int iconCount = iconList == null ? 0 : iconList.Count;
				for(;i<iconCount;i++){
					btn = iconList[i];
					btn.gameObject.SetActive(isShow);
				}
				if(isShow){
					if(_type == RIGHT){
						rightArrowsIcon.gameObject.SetActive(isShow);
						leftArrowsIcon.gameObject.SetActive(!isShow);
					}else{
						rightArrowsIcon.gameObject.SetActive(!isShow);
						leftArrowsIcon.gameObject.SetActive(isShow);
					}
				}else{
					rightArrowsIcon.gameObject.SetActive(isShow);
					leftArrowsIcon.gameObject.SetActive(isShow);
				}
			}				
		}
		
		/// <summary>
		/// Example: with type RIGHT and isHide false, all icons and the right arrow turn on and the
		/// left arrow turns off. After a click isHide is true and the reverse holds.
		/// </summary>
		private void refreshCurrentState(){
			int i = 0;
			int iconCount = iconList.Count;
			for(;i<iconCount;i++){
				iconList[i].gameObject.SetActive(!isHide);
			}
			if(_type == RIGHT){
				rightArrowsIcon.gameObject.SetActive(!isHide);
				leftArrowsIcon.gameObject.SetActive(isHide);
			}else{
				rightArrowsIcon.gameObject.SetActive(isHide);
				leftArrowsIcon.gameObject.SetActive(!isHide);
			}
		}
		
		public void setData(List<CustomInlayButton> _iconList){
			iconList = _iconList;
			refreshCurrentState();
		}
		
		/// <summary>
		/// Duplicates are ignored. Adding or removing changes no visibility until the next refresh.
		/// </summary>
		public void addIcon(CustomInlayButton btn){
			if(iconList == null)
				iconList = new List<CustomInlayButton>();
			if(iconList.IndexOf(btn) < 0){
				iconList.Add(btn);
			}
		}
		
		public void removeIcon(CustomInlayButton btn){
			if(iconList == null || iconList.IndexOf(btn) < 0)
				return;
			iconList.Remove(btn);
		}
		
		public void setLocation(int x,int y,int z = 0){
			// Both arrows share one position, and at most one of them is visible at a time.
			rightArrowsIcon.setLocation(x,y,z);
			leftArrowsIcon.setLocation(x,y,z);
		}

        public delegate void changeCallback(bool hide);
    }
}
