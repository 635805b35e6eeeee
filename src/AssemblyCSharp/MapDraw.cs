/*
 * Streams a tiled background map: it works out which grid slices cover the view plus a one-slice
 * margin, queues their image downloads with visible slices first, and turns each loaded texture
 * into a flat quad. A frame timer drains the queues in small steps: each call sends at most one
 * download, builds at most one slice and makes at most one show or hide. _bitmapDic is the shared
 * state: key "row_col" holds true while a slice is requested or its quad was released, or the quad
 * GameObject once built. drawAll is a separate path that requests every slice at once and calls
 * back when the count is reached. change must set _real_id first, since URLs and stale-image
 * checks depend on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MapDraw
	{
		/// <summary>
		/// Widens the view by this many units on each side when slice ranges are computed, and is
		/// also subtracted from the centre in setViewCenter.
		/// </summary>
		public int _VIEWOFFST = 0;
		
		private int _id;//当前场景id
		private int _real_id;//当前显示地图服务器上domap文件夹名
		
		public GameObject parent;
		public DrawAllcompleteDelegate drawAllcompleteFun; //背景地图加载完成
		private GameObject _miniQuad;//缩略图显示图
		
		/// <summary>
		/// Starts away from the origin, and is reset to (-1,-1) by clear and drawNow, so the next
		/// setViewCenter call sees a changed position and recomputes.
		/// </summary>
		private Vector2 _viewPos = new Vector2(1000,1000);
		// 视野左上角相对场景左上角的位置
		private Rect _viewRange = new Rect();
		
		/// <summary>
		/// The view range grown by one slice on each side and clamped to the grid; slices inside it
		/// are kept or loaded, slices outside it are released by drawMap.
		/// </summary>
		private Rect _readyRange = new Rect();
		
		/// <summary>
		/// Keyed "row_col": no entry means never requested, true means requested or released, and a
		/// GameObject means the quad is built.
		/// </summary>
		private Hashtable _bitmapDic = new Hashtable();
		/// <summary>
		/// Loaded LoadParam per key, so a released slice (value true) can be rebuilt by createQuad
		/// without downloading it again.
		/// </summary>
		private Hashtable _loadParamDic = new Hashtable();
		/// <summary>
		/// Parallel lists of the column and row of each slice the first time it is requested; they
		/// are cleared only in clear and are scanned by drawMap to find slices to release.
		/// </summary>
		private ArrayList _bitmapArr_x = new ArrayList();
		private ArrayList _bitmapArr_y = new ArrayList();
		
		public string prefix = "s"; //s表示大地图 m表示城市地图
		
		public bool isDrawAll = false;
		private float _temp_x = 0;
		private float _temp_y = 0;
		
		/// <summary>
		/// File names to download; drawMap inserts visible slices at the front.
		/// </summary>
		private ArrayList _waitForLoad = new ArrayList();
		private ArrayList _readyDelete = new ArrayList();
		private ArrayList _prepareLoad = new ArrayList();
		private ArrayList _waitForHide = new ArrayList();
		private ArrayList _waitForShow = new ArrayList();
		/// <summary>
		/// Copied load results waiting for OnFrame to turn them into quads, one per call.
		/// </summary>
		private ArrayList _waitForAnalytical = new ArrayList();
		private List<object> filter_maps = new List<object>(); //过滤地图
		/// <summary>
		/// Names that OnFrame drops from the front of the load queue; filled by filterMap.
		/// </summary>
		private Dictionary<string,bool> filter_mpas_dic = new Dictionary<string, bool>();

		private DateTime beginTime;
		/// <summary>
		/// mapCount is the number of visible slices expected and mapIndex counts slices built,
		/// reused or failed; together they drive loading progress and finish checks.
		/// </summary>
		private int mapCount = 0;//地图切片总数
		private int mapIndex = 0;//地图加载切片索引
		private bool isFirst = true;

		private ArrayList quadList = new ArrayList();
		private bool isNotWifiTips = true; //是否非wifi
		
		public MapDraw()
		{
			FrameTimerManager.getInstance("default").add(1, 0, OnFrame);
			// On iPhone or with low memory, unused assets are also unloaded on a timer, and
			// drawMap destroys slices that leave the range instead of pooling them.
			if(Application.platform == RuntimePlatform.IPhonePlayer || SDKInfo.AvailMemory < 300)
			{
				FrameTimerManager.getTimer("default").add(5, 0, unloadResource);
			}
			if (AutoUpdateUtil.isFirstEnterGameToPauseUpdateResource && isFirst)
			{
				isFirst = false;
				UpdateResourceBackground.continueToUpdate(true);
			}
		}
		
		// 每帧检查
		private void OnFrame()
		{
			// While the map is shielded, every queue stays frozen.
			if(SettingData.getInstance().VoData.isShieldMap)
			{
				return;
			}
			// 加载
			if(_waitForLoad.Count > 0)
			{
				// The whole queued string is looked up, so filter entries must match the queued
				// names exactly.
				while (_waitForLoad.Count > 0 && filter_mpas_dic != null && filter_mpas_dic.ContainsKey(_waitForLoad[0].ToString()))
				{
					_waitForLoad.RemoveAt(0);
				}
				if (_waitForLoad.Count > 0)
				{
					// The folder is always "s" plus _real_id, whatever the prefix, while the file
					// name comes from the queue.
					string url = UrlManager.GetMapPath("s" + _real_id,_waitForLoad[0].ToString());
					LoadManager.getInstance().LoadImg(url,new LoadRequest.DownCompleteDelegate(this.loadImgComplete),null,new LoadRequest.ErrorDelegate(this.loadImgError),null,2);
					
					_waitForLoad.RemoveAt(0);
				}
			}
			if(_waitForAnalytical.Count>0)
			{
				analyticalImgComplete((LoadParam)_waitForAnalytical[0]);
				_waitForAnalytical.RemoveAt(0);
			}
			// A show takes precedence over a hide, so hides run only after the show queue is
			// empty.
			if(_waitForShow.Count>0)
			{
				if(_bitmapDic[_waitForShow[0].ToString()] is GameObject)
				{
					((GameObject)_bitmapDic[_waitForShow[0].ToString()]).SetActive(true);
				}
				_waitForShow.RemoveAt(0);
			}
			else if(_waitForHide.Count>0)
			{
				if(_bitmapDic[_waitForHide[0].ToString()] is GameObject)
				{
					((GameObject)_bitmapDic[_waitForHide[0].ToString()]).SetActive(false);
				}
				_waitForHide.RemoveAt(0);
			}
		}
		
		private void unloadResource()
		{
			Resources.UnloadUnusedAssets();
		}
		
		
		/**
		 * 设定准备加载的位图 
		 * @param arr
		 * 
		 */
		public void addPrepareLoad(ArrayList arr)
		{
			// Keeps the caller's list itself, without the ".jpg" suffix, which matches the names
			// that drawMap checks; clearPrepareLoad empties that same list.
			_prepareLoad = arr;
			
			int length = arr.Count;
			for(int i = 0;i<length;i++)
			{
				_waitForLoad.Add(arr[i] + ".jpg");
			}
		}
		/**
		 * 清除待加载数据 
		 * 
		 */
		public void clearPrepareLoad()
		{
			_prepareLoad.Clear();
		}
		/**
		 * 
		 * 过滤地图 json文件内容为系统过滤地图条件
		 * 
		 */
		public void filterMap()
		{
			// The config entry is looked up by prefix plus _real_id, for example "s5", so this
			// only works after change has set the id.
			filter_maps = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("filterMaps"),prefix + _real_id) as List<object>;
			if(filter_maps == null)
			{
				return;
			}
			int length = filter_maps.Count;
			for(int i=0;i<length;i++)
			{
				filter_mpas_dic[filter_maps[i].ToString()] = true;
			}
		}
		/**
		 * 加载场景小地图 
		 * 
		 */
		public void loadMiniMap()
		{
            // Returns when the id is one of these two or the background update is over, unless the
            // map is shielded; when shielded, the mini map is always loaded.
            if ((_real_id == 10100 || _real_id == 60100 || AutoUpdateUtil.isUpdatingBgOver) && !SettingData.getInstance().VoData.isShieldMap)
            {
                return;
            }
			string url = UrlManager.GetMapPath("s"+_real_id,prefix+_real_id + "_s.jpg");
			LoadManager.getInstance().LoadImg(url,new LoadRequest.DownCompleteDelegate(this.loadMiniImgComplete),null,null,null,2);
		}
		
		private void loadMiniImgComplete(LoadParam param)
		{
			// Destroying the previous quad keeps a single mini map.
			if(_miniQuad != null)
			{
				UnityEngine.Object.Destroy(_miniQuad);
			}
			
			_miniQuad = GameObject.CreatePrimitive(PrimitiveType.Quad);
			if(parent!=null)
			_miniQuad.transform.parent = parent.transform;
			// Laid flat, scaled to the whole map and centred on it, sitting 0.1 above the slices
			// at y 0; layer 2 is Unity's Ignore Raycast layer.
			_miniQuad.transform.Rotate(new Vector3(-90, 0, 0));
			_miniQuad.transform.localScale = new Vector3(MapConfig.width,MapConfig.height,1);
			_miniQuad.transform.localPosition = new Vector3(MapConfig.width/2,0.1f,MapConfig.height/2);
			_miniQuad.layer = 2;
			_miniQuad.renderer.material.mainTexture = param.texture2d;
			_miniQuad.renderer.material.mainTexture.wrapMode = TextureWrapMode.Clamp;

			// With the map shielded no slices load, so the loading screen is closed here instead
			// of in checkMapLoadFinish.
			if(SettingData.getInstance().VoData.isShieldMap)
			{
				LoadingScreen.hide();
			}
		}


		/// <summary>
		/// Stores the centre minus the offset, clamped at 0, then redraws only when the slice range
		/// changes; during drawAll the position is saved to _temp_x/_temp_y instead.
		/// </summary>
		public void setViewCenter(float x,float y)
		{
			if(_viewPos.x != x || _viewPos.y != y)
			{
				_viewPos.x = x - _VIEWOFFST;
				_viewPos.y = y - _VIEWOFFST;
				if(_viewPos.x < 0)
				{
					_viewPos.x = 0;
				}
				if(_viewPos.y < 0)
				{
					_viewPos.y = 0;
				}
				if(SettingData.getInstance().VoData.isShieldMap)
				{
					return;
				}
				if(calcViewRange())
				{
					if(isDrawAll)
					{
						_temp_x = x;
						_temp_y = y;
					}else
					{
						drawMap();
					}
				}
			}
		}
		
		/**
		 * 
		 * @param force_update 强制刷新
		 * @return 是否需要更新适量图
		 * 
		 */
		private bool calcViewRange(bool force_update = false)
		{
			// Turns positions into inclusive slice indices. Example: slice width 256, offset 0,
			// _viewPos.x 600, M_width 800, 10 columns gives view columns 2 to 5 and ready columns
			// 1 to 6. x is set before xMax, so the width becomes xMax minus x.
			Rect range;
			range = new Rect();
			range.x   = (int)Math.Floor((_viewPos.x - _VIEWOFFST) / MapConfig.sliceWidth);
			_readyRange.x = (int)Math.Floor((_viewPos.x - _VIEWOFFST) / MapConfig.sliceWidth) -1 ;
			if(range.x <= 0)
			{
				range.x = 0;
				_readyRange.x = range.x;
			}
			if (_readyRange.x <= 0)
			{
			    _readyRange.x = range.x;
			}
			
			range.xMax = (int)Math.Floor((_viewPos.x + MapConfig.M_width + _VIEWOFFST) / MapConfig.sliceWidth);
			_readyRange.xMax = (int)Math.Floor((_viewPos.x + _VIEWOFFST + MapConfig.M_width) / MapConfig.sliceWidth) + 1;
			if(range.xMax >= MapConfig.imageCol)
			{
				range.xMax = MapConfig.imageCol-1;
				_readyRange.xMax = range.xMax;
			}
			if (_readyRange.xMax >= MapConfig.imageCol)
			{
			    _readyRange.xMax = MapConfig.imageCol - 1;
			}
			
			range.y = (int)Math.Floor((_viewPos.y - _VIEWOFFST) / MapConfig.sliceHeight);
			_readyRange.y = (int)Math.Floor((_viewPos.y - _VIEWOFFST) / MapConfig.sliceHeight) - 1;
			if(range.y <= 0)
			{
				range.y = 0;
				_readyRange.y = range.y;
			}
			if (_readyRange.y <= 0)
			{
			    _readyRange.y = 0;
			}
			
			range.yMax = (int)Math.Floor((_viewPos.y + MapConfig.M_height + _VIEWOFFST) / MapConfig.sliceHeight);
			_readyRange.yMax = (int)Math.Floor((_viewPos.y + _VIEWOFFST + MapConfig.M_height) / MapConfig.sliceHeight)+1;
			if(range.yMax >= MapConfig.imageRow)
			{
				range.yMax = MapConfig.imageRow-1;
				_readyRange.yMax = range.yMax;
			}
			if (_readyRange.yMax >= MapConfig.imageRow)
			{
			    _readyRange.yMax = MapConfig.imageRow - 1;
			}

			// Returns true when the visible range differs from the last one, or when the caller
			// forces it.
			if(range != _viewRange || force_update)
			{
				_viewRange = range;
				return true;
			}
			return false;
		}
		
		/**
		 * 绘制切片地图
		 */
		private void drawMap()
		{
			// A range with both maxima 0, such as the empty Rect left by clear or drawNow, draws
			// nothing.
			if(_viewRange.yMax == 0f && _viewRange.xMax == 0f)
			{
				return;
			}
			if(SettingData.getInstance().VoData.isShieldMap)
			{
				return;
			}
			float w = MapConfig.sliceWidth;
			float h = MapConfig.sliceHeight;
			int row = (int)_readyRange.y;
			mapCount = 0;
			mapIndex = 0;
			// Counts only visible slices: for example columns 2 to 5 and rows 1 to 3 give 4 × 3 =
			// 12.
			mapCount = ((int)_viewRange.xMax-(int)_viewRange.x + 1)*((int)_viewRange.yMax-(int)_viewRange.y + 1);
			
			while(row <= _readyRange.yMax)
			{
				float y = row * h;
				int col = (int)_readyRange.x;
				while(col <= _readyRange.xMax)
				{
					float x = col * w;
					string key = row + "_" + col;
					if(_bitmapDic[key] == null)
					{
							// Marking the key as true first makes sure each slice is requested
							// only once.
							_bitmapDic[key] = true;

							_bitmapArr_x.Add(col);
							_bitmapArr_y.Add(row);

							// 优先加载可视范围内的
							if( col>= _viewRange.x && 
								col<= _viewRange.xMax && 
								row>= _viewRange.y && 
							row<= _viewRange.yMax)
							{
								// Queued as prefix, id, row and column, for example "s5_2_3.jpg",
								// ahead of margin slices.
								_waitForLoad.Insert(0,prefix + _real_id + "_" + row + "_" +col +".jpg");
							}
							else
							{
								_waitForLoad.Add(prefix + _real_id + "_" + row + "_" +col +".jpg");
							}
					}
					// 存在
					else if(_bitmapDic[key] is GameObject)
					{
						// 视野内,防止多次加载
						if( col>= _viewRange.x && 
							col<= _viewRange.xMax && 
							row>= _viewRange.y && 
							row<= _viewRange.yMax)
						{
							// An existing visible quad counts as loaded, is queued to show if it
							// is inactive, and any pending hide for it is cancelled.
							if(_waitForShow.IndexOf(key)<0 && !((GameObject)_bitmapDic[key]).active)
								_waitForShow.Add(key);
							mapIndex++;
							checkMapLoadFinish();
							int index = _waitForHide.IndexOf(key);
							if(index >= 0)
								_waitForHide.RemoveAt(index);
						}
						// 显示区域之外
						else
						{
							// 优先隐藏.
							if(_waitForHide.IndexOf(key)<0 && ((GameObject)_bitmapDic[key]).active)
								_waitForHide.Add(key);
						}
					}
					else if(_bitmapDic[key] is bool)//有数据未创建
					{
						// Its quad was released but the texture is still cached, so it is rebuilt
						// without downloading.
						if(_loadParamDic.ContainsKey(key))
						{
							createQuad((LoadParam)_loadParamDic[key] );
						}
					}
					col++;
				}
				row++;
			}
			beginTime = DateTime.Now;
			
			_readyDelete.Clear();
			int len = _bitmapArr_x.Count;
			for(int i = 0 ; i < len ; i++)
			{
				int row1 = (int)_bitmapArr_y[i];
				int col1 = (int)_bitmapArr_x[i];
				// 防止网络问题导致的加载地图失败
				if(_prepareLoad.Count > 0 && _prepareLoad.IndexOf(prefix + _real_id + "_" + row1 + "_" + col1) < 0)
				{
					continue;
				}
				// 超出视野
				if(row1 > _readyRange.yMax ||
					row1 < _readyRange.y ||
					col1 > _readyRange.xMax ||
					col1 < _readyRange.x )
				{
					_readyDelete.Add( (row1 + "_" + col1) );
				}
			}
			int n = _readyDelete.Count;
			for(int i = 0;i<n;i++)
			{
				if(_bitmapDic[_readyDelete[i].ToString()] != null && _bitmapDic[_readyDelete[i].ToString()] is GameObject)
				{
					// Low memory: the quad and the cached texture are dropped and the key removed,
					// so the slice downloads again later. Otherwise the quad goes to the pool and
					// the key becomes true, so the cached data rebuilds it.
					if(Application.platform == RuntimePlatform.IPhonePlayer || SDKInfo.AvailMemory < 300)
					{
						_loadParamDic.Remove(_readyDelete[i].ToString());
						UnityEngine.Object.Destroy((GameObject)_bitmapDic[_readyDelete[i].ToString()]);
						_bitmapDic.Remove(_readyDelete[i]);
						if(_waitForHide.IndexOf(_readyDelete[i].ToString()) >= 0)
						{
							_waitForHide.Remove(_readyDelete[i]);
						}
					}
					else
					{
						returnQuad((GameObject)_bitmapDic[_readyDelete[i].ToString()]);
						_bitmapDic[_readyDelete[i].ToString()] = true;
					}
				}
			}
		}
		
		private void checkMapLoadFinish()
		{
			// Finishes one short of the total: with 12 expected it fires at 11. It runs only
			// during a scene change and resumes the background update once.
			if(mapIndex >= mapCount -1 && LoadingScreen.isChangeScene)
			{
				mapIndex = 0;
				mapCount = 0;
				LoadingScreen.isChangeScene = false;
				LoadingScreen.hide();
				if (AutoUpdateUtil.isFirstEnterGameToPauseUpdateResource && isFirst)
				{
					isFirst = false;
					UpdateResourceBackground.continueToUpdate(true);
				}
			}
		}
		
		//加载完成
		private void loadImgComplete(LoadParam param)
		{
			// Copies the result into a fresh LoadParam before it is queued.
			LoadParam temp = new LoadParam();
			temp.url = param.url;
			temp.fileType = param.fileType;
			temp.texture2d = param.texture2d;

			//对比当前地图id
			int index = param.url.LastIndexOf("/") + 2;
			string fileName = param.url.Substring(index);
			index = 0;
			int i = fileName.IndexOf("_");
			string real_id = fileName.Substring(index,i-index);
			if(_real_id.ToString() != real_id)
			{
				return;
			}
			
			_waitForAnalytical.Add(temp);
		}
		
		//解析图片为切片
		private void analyticalImgComplete(LoadParam param)
		{
			//对比当前地图id
			int index = param.url.LastIndexOf("/") + 2;
			string fileName = param.url.Substring(index);
			index = 0;
			int i = fileName.IndexOf("_");
			string real_id = fileName.Substring(index,i-index);
			// Checked again because the map may change while the item waits in the queue.
			if(_real_id.ToString() != real_id)
			{
				return;
			}
			
			index = fileName.IndexOf("_") +1;
			i = fileName.LastIndexOf(".");
			// Between the first "_" and the last ".", for example "2_3", giving row 2 and column
			// 3.
			string key = fileName.Substring(index,i-index);
			
			_loadParamDic[key] = param;
			
			createQuad(param);
			mapIndex++;
			checkMapLoadFinish();
			
			if(LoadingScreen.isChangeScene && parent != null)
			{
				// Progress is built over mapCount − 1, rounded up and capped: 6 of 12 gives 6/11,
				// which is 54.5 and rounds to 55.
				float loadingProgress = (float)mapIndex / (mapCount - 1);
				int progress = (int)Mathf.Ceil(loadingProgress * 100);
				if(progress > 100)
				{
					progress = 100;
				}
				LoadingScreen.getInstance().setPrgress(Lang.getValue ("107482") + progress + "%）",progress);
			}
			
		}
		
		/// <summary>
		/// Builds the quad only when the key has none, then queues a show or hide depending on
		/// whether the slice is inside the visible range.
		/// </summary>
		private void createQuad(LoadParam param)
		{
			int index = param.url.LastIndexOf("/") + 2;
			string fileName = param.url.Substring(index);
			index = 0 ;
			int i = fileName.IndexOf("_");
			index = fileName.IndexOf("_")+1;
			i = fileName.LastIndexOf(".");
			string key = fileName.Substring(index,i-index);
			
			GameObject tempQuad = _bitmapDic[key] as GameObject;
			int render_col = int.Parse(key.Split('_')[1]);
			int render_row = int.Parse(key.Split('_')[0]);
			if(tempQuad == null)
			{
				float w = MapConfig.sliceWidth;
				float h = MapConfig.sliceHeight;
				
				// Centres the quad in its cell: column 3 with width 256 gives x = 768 + 128 = 896.
				float x = render_col * w;
				float y = render_row * h;
				
				tempQuad = getQuad();
				if(prefix == "s")
					tempQuad.transform.localPosition = new Vector3(x + w/2 , 0, y + h/2);
				else
					tempQuad.transform.localPosition = new Vector3(x + w/2 , 0, y + h/2);
				tempQuad.renderer.material.mainTexture = param.texture2d;
			    tempQuad.renderer.material.mainTexture.wrapMode = TextureWrapMode.Clamp;
				
				_bitmapDic[key] = tempQuad;
			}
			// 优先加载可视范围内的
			if( render_col >= _viewRange.x && 
				render_col <= _viewRange.xMax && 
				render_row >= _viewRange.y && 
				render_row <= _viewRange.yMax)
			{
				// 可视,显示切片,如果未显示的情况下
				if(_waitForShow.IndexOf(key) < 0 && _bitmapDic[key] != null && !((GameObject)_bitmapDic[key]).active)
				{
					_waitForShow.Add(key);
				}
			}else
			{
				// 不可视,隐藏切片
				if(_waitForHide.IndexOf(key) < 0 && _bitmapDic[key] != null && ((GameObject)_bitmapDic[key]).active)
				{
					_waitForHide.Add(key);
				}
			}
		}

		/// <summary>
		/// Reuses pooled quads first in, first out; a reused quad keeps its old texture until
		/// createQuad replaces it.
		/// </summary>
		private GameObject getQuad()
		{
			GameObject go;
			if(quadList.Count>0)
			{
				go = quadList[0] as GameObject;
				quadList.RemoveAt(0);
				return go;
			}
			else
			{
				// New quads are parented, laid flat, sized to one slice and start inactive, so
				// OnFrame controls when they appear.
				go = GameObject.CreatePrimitive(PrimitiveType.Quad);
				if(parent!=null) go.transform.parent = parent.transform;
				go.transform.Rotate(new Vector3(-90, 0, 0));
				go.transform.localScale = new Vector3(MapConfig.sliceWidth,MapConfig.sliceHeight,MapConfig.sliceWidth);
				go.layer = 2;
				go.SetActive(false);

			    go.GetComponent<Renderer>().material.shader = Shader.Find("ty/TransparentCullBack"); 
				return go;
			}
		}

		private void returnQuad(GameObject quad)
		{
			quadList.Add(quad);
		}
		
		/**
		 * 图片加载失败 
		 * @param error
		 * 
		 */
		private void loadImgError(LoadRequest error)
		{
			//因加载失败地图切片索引也需加1，否则出现切片走完但索引不足情况
			mapIndex++;
			checkMapLoadFinish();
			// On a mobile network, if the user has not answered yet and the update flags allow it,
			// the tip dialog is scheduled through the timer; removing the timer first keeps only
			// one pending.
			if(!SDKInfo.isWifi() && isNotWifiTips && AutoUpdateUtil.isInitServerList && !AutoUpdateUtil.isUpdatingBgOver && !AutoUpdateUtil.isUpdatingBg && !AutoUpdateUtil.isClickLoad)
			{
				if(TipDialog.IsOpen())
				{
					return;
				}
				FrameTimerManager.getInstance("default").remove(showTipsPanel);
				FrameTimerManager.getInstance("default").add (60, 1, showTipsPanel,null,-1);
			}
		}
		
		public void showTipsPanel()
		{
			// Does nothing while a dialog is already open; otherwise it cancels its own timer and
			// asks the user about downloading.
			if(TipDialog.IsOpen())
			{
				return;
			}
			FrameTimerManager.getInstance("default").remove(showTipsPanel);
			TipDialog.Show(LanUtil.getValue("105000"),onConfirmDownload,onCancelDownload,LanUtil.getValue("105001"),LanUtil.getValue("105002"),2,1);
		}

		//确定下载
		private void onConfirmDownload()
		{
            // Either answer sets isNotWifiTips to false, so the network tip is not offered again.
            AutoUpdateUtil.isClickLoad = true;
			UpdateResourceBackground.onConfirmContinue2();
            this.isNotWifiTips = false;
		}
		
		//取消下载
		private void onCancelDownload()
		{
            AutoUpdateUtil.isClickLoad = false;
			this.isNotWifiTips = false;
		}
		
		public void change(string sceneID)
		{
			// Maps the scene id to the map source id that URLs and file names use; setId changes
			// only _id.
			_id = int.Parse(sceneID);
			_real_id = MapUtil.getSceneSrc(_id);
		}
		
		public void setId(string sceneID)
		{
			_id = int.Parse(sceneID);
		}
		
		public void clear()
		{
			// Destroys the mini map, built slices and pooled quads and empties every queue and
			// cache; _viewPos goes to (-1,-1) so the next centre call counts as a move.
			_real_id = 0;
			
			UnityEngine.Object.Destroy(_miniQuad);
			if(_bitmapDic != null && _bitmapDic.Count>0)
			{
				foreach (var item in _bitmapDic.Values)
				{
					if(item is GameObject)
						UnityEngine.Object.Destroy((GameObject)item);
				}
			}
			for (int i = 0; i < quadList.Count; i++)
			{
				if(quadList[i] is GameObject)
				{
					UnityEngine.Object.Destroy((GameObject)quadList[i]);
				}
			}
			quadList.Clear();
			_loadParamDic.Clear();
			if(filter_mpas_dic != null)
			{
				filter_mpas_dic.Clear();
			}
			
			_bitmapDic.Clear();
			_viewPos = new Vector2(-1,-1);
			_viewRange = new Rect();
			_prepareLoad.Clear();
			_waitForLoad.Clear();
			_waitForHide.Clear();
			_waitForShow.Clear();
			_bitmapArr_x.Clear();
			_bitmapArr_y.Clear();
			
			_waitForAnalytical.Clear();
		}
		
		private void dispose()
		{
			// Also removes both timers, so OnFrame and asset unloading stop.
			clear();
			
			FrameTimerManager.getInstance("default").remove(OnFrame);
			
			FrameTimerManager.getTimer("default").remove(unloadResource);
		}

		public void drawNow()
		{
			// Resets the view state and reloads the map id from the player's scene; drawing
			// happens on the next setViewCenter.
			_viewRange = new Rect();
			_viewPos = new Vector2(-1,-1);
			change(PlayerData.getInstance().data.sceneId.ToString());
		}
		
		public void drawAll(DrawAllcompleteDelegate drawAllFun)
		{
			// Sets the range to the whole grid and calls LoadImg for each missing slice right
			// away, bypassing the queues, the pool and the parent; slices that already exist are
			// shown and counted.
			drawAllcompleteFun = drawAllFun.Invoke;
			isDrawAll = true;
			_viewRange.x = 0;
			_viewRange.xMax = MapConfig.imageCol-1;
			_viewRange.y = 0;
			_viewRange.yMax = MapConfig.imageRow-1;
			
			float w = MapConfig.sliceWidth;
			float h = MapConfig.sliceHeight;
			mapCount = 0;
			mapIndex = 0;
			mapCount = ((int)_viewRange.xMax-(int)_viewRange.x + 1)*((int)_viewRange.yMax-(int)_viewRange.y + 1);
			
			
			int row = (int)_viewRange.y;
			while(row <= _viewRange.yMax)
			{
				float y = row * h;
				int col = (int)_viewRange.x;
				while(col <= _viewRange.xMax)
				{
					float x = col * w;
					string key = row + "_" + col;
					if(_bitmapDic[key] == null)
					{
						//新建
						GameObject quad = GameObject.CreatePrimitive(PrimitiveType.Quad);
						quad.transform.Rotate(new Vector3(-90, 0, 0));
						quad.transform.localScale = new Vector3(w,h,h);
						quad.transform.localPosition = new Vector3(x + w/2 , 0, y + h/2);
						quad.layer = 2;
						quad.SetActive(false);
						_bitmapDic[key] = quad;

						beginTime = DateTime.Now;
						LoadManager.getInstance().LoadImg(UrlManager.GetMapPath("s"+_real_id,prefix+_real_id + "_"+ row + "_" + col +".jpg"),new LoadRequest.DownCompleteDelegate(loadAllImgComplete) ,null,new LoadRequest.ErrorDelegate(loadDrawAllImgError),null,2);
					}else
					{
						// 视野内,防止多次加载
						if(_bitmapDic[key] is GameObject)
							((GameObject)_bitmapDic[key]).SetActive(true);
						mapIndex ++;
						checkDrawAllFinish();
					}
					col++;
				}
				row++;
			}
		}

		private void loadAllImgComplete(LoadParam param)
		{
			// Takes the key between the first "_" in the whole URL and the last ".", for example
			// ".../s5_2_3.jpg" gives "2_3".
			int index = param.url.IndexOf("_")+1;
			int endIndex = param.url.LastIndexOf(".");
			string s = param.url.Substring(index, endIndex-index);
			GameObject tempQuad = _bitmapDic[s] as GameObject;
			tempQuad.renderer.material.mainTexture = param.texture2d;
			tempQuad.renderer.material.mainTexture.wrapMode = TextureWrapMode.Clamp;
			tempQuad.GetComponent<Renderer>().material.shader = Shader.Find("ty/TransparentCullBack"); 

			mapIndex++;
			checkDrawAllFinish();
		}

		private void checkDrawAllFinish()
		{
			// Uses the same one-short threshold as checkMapLoadFinish; it calls back once and only
			// during a scene change.
			if(mapIndex >= mapCount -1 && LoadingScreen.isChangeScene)
			{
				mapIndex = 0;
				mapCount = 0;
				if(isDrawAll)
				{
					isDrawAll = false;
					drawAllcompleteFun();
				}
			}
		}
		
		// 图片加载失败
		private void loadDrawAllImgError(LoadRequest error)
		{
			//因加载失败地图切片索引也需加1，否则出现切片走完但索引不足情况
			mapIndex++;
			checkDrawAllFinish();
		}
		
		public void showAllMap()
		{
			if(_bitmapDic == null)return;
			// Copies the keys before looping over them.
			ArrayList keys = new ArrayList(_bitmapDic.Keys);
			int length = keys.Count;
			for(int i = 0; i<length; i++)
			{
				if(_bitmapDic[keys[i]] is GameObject)
				{
					(_bitmapDic[keys[i]] as GameObject).SetActive(true);
				}
			}
		}

		public void fluencyMap()
		{
			// Applies the shield setting: when shielded, it loads the mini map, destroys built
			// slices and clears the slice map and the load, decode and show queues. Otherwise it
			// forces a range recompute and redraw, and drops the mini map once the background
			// update is over.
			if(SettingData.getInstance().VoData.isShieldMap)
			{
				loadMiniMap();
				foreach (var item in _bitmapDic.Values)
				{
					if(item is GameObject)
					UnityEngine.Object.Destroy((GameObject)item);
				}
				_bitmapDic.Clear();
				_waitForLoad.Clear();
				_waitForShow.Clear();
				_waitForAnalytical.Clear();
			}
			else
			{
				if(calcViewRange(true))
				{
					drawMap();
				}
				if(AutoUpdateUtil.isUpdatingBgOver)
				{
					UnityEngine.Object.Destroy(_miniQuad);
				}
			}
		}

		public delegate void DrawAllcompleteDelegate();
	}
}
