/*
 * Tab page listing pending requests. init sends "sPeakRequestList", and setData shows each
 * returned teamer as a RequestListCell row. Of the ITabbed members, isCreated always returns true,
 * dispose does nothing and the English title is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class RequestPanel : MonoBehaviour, ITabbed
{
	private DragList lblRecord;
	
	void Start ()
	{
		// Resets the scale to one before building the UI.
		transform.localScale = Vector3.one;
		InitUI();
	}
	
	private void InitUI(){
		UICreate.createUISprite(gameObject,"defaultBaseboard6",318f,-187f).SetDimensions(635,273);
		UICreate.createUISprite(gameObject,"titleBg1",321f,-29f).SetDimensions(612,33);
		UICreate.createNormalLabel(gameObject,LanUtil.getValue(111705),63,-21,100,30,20);
		UICreate.createNormalLabel(gameObject,LanUtil.getValue(105504),214,-21,100,30,20);
		UICreate.createNormalLabel(gameObject,LanUtil.getValue(111706),342,-21,100,30,20);
		UICreate.createNormalLabel(gameObject,LanUtil.getValue(111718),516,-21,100,30,20);
		
		// The list uses rows 46 tall and 610 wide in one column, one level above the popup depth.
		lblRecord = new DragList(gameObject, new Vector4(0, -120, 630, 272), DragList.Horizontal, "dragList");
		lblRecord.setCell<RequestListCell>(46,610,1,1,0f,0);
		lblRecord.setLocation(314,-72,0);
		lblRecord.depth = PopupUtil.z + 1;
	}
	
	public void setData(Proto50101505 data){
		// Each teamer is copied as-is; RequestListCell casts it back to ProtoTeamer.
		List<object> list = new List<object>();
		for(int i = 0 ; i < data.teamer_list.Count ; i ++)
			list.Add(data.teamer_list[i]);
		lblRecord.setListData(list);
	}
	
	public void init(){
		AppFacade.getInstance().SendNotification("sPeakRequestList");
	}
	
	public void dispose(){
	}
	
	public bool isCreated(){
		return true;
	}
	
	public string getTitle(){
		return LanUtil.getValue(111707);
	}
	
	public string getEnglishTitle(){
		return "";
	}
}
