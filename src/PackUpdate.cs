/*
 * Refreshes item icons after pack contents change. DragUpdatePool is a lazily created singleton
 * that maps an item id to the icons showing that item. addUpdateList marks ids, and doUpdate
 * copies counts, pack type and index from PackListUtil's info into every icon registered for each
 * marked id, redraws them and clears the marks. UpdateVO carries a type string, for which
 * UpdateConfig defines add and del, and a list of PackUpdateVO entries.
 */
using System;
using Proto;

using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

public class BaseUpdateVO
{
	public string type;
    public BaseUpdateVO(string type)
    {
        this.type = type; ;
    }
}
public class DragUpdatePool
{
    Hashtable pool;

    public DragUpdatePool()
    {
        pool = new Hashtable();
        updateList = new List<string>();            
    }

    public void addItem(string id,IToolImage item)
    {
        tmpArray = pool[id] as List<IToolImage>;
        // An existing but empty list is replaced by a new one.
        if (tmpArray == null || tmpArray.Count <= 0)
        {
            tmpArray = new List<IToolImage>();
            pool[id] = tmpArray;
        }

        // The same icon is registered only once per id.
        if (tmpArray.IndexOf(item) == -1)
            tmpArray.Add(item);
    }
    public void delItem(string id,IToolImage item)
    {
        tmpArray =pool[id] as List<IToolImage>;
        if (tmpArray == null || tmpArray.Count <= 0) return;

        // Removes every occurrence; i-- re-checks the element that shifted into the removed slot.
        for (int i = 0; i < tmpArray.Count; i++)
        {
            if (tmpArray[i] == item)
            {
                tmpArray.RemoveAt(i);
                i--;
            }
            
        }
    }
    List<IToolImage> tmpArray;
    IToolImage tmpItem;

    public void addUpdateList(string id)
    {
        updateList.Add(id);
    }

    public void doUpdate()
    {
        if (updateList == null || updateList.Count <= 0)
            return;

        object temp = new object();
        PackInfoVO vo;
        // An id marked twice is processed twice.
        for (int a = 0; a < updateList.Count; a++)
        {
          string id =  updateList[a];
          tmpArray = pool[id] as List<IToolImage>;
          if (tmpArray == null || tmpArray.Count <= 0) continue;
          vo = PackListUtil.getInstance().getDragInfoVO(id);
          // Ids with no icons or no pack info are skipped, but their marks are still cleared
          // below.
          if (vo == null) continue;

          IToolImage item;
          int tot = tmpArray.Count;
          for (int i = 0; i < tot; i++)
          {
              item = tmpArray[i];
              if (item == null || item.Value == null) continue;
              item.Value.counts = vo.counts;
              item.Value.packType = vo.packType;
              item.Value.index = vo.index;
              item.UpdateImage();
          }

        }
        temp=null;

        // Replaced rather than cleared, so every mark is consumed in one pass.
        updateList = new List<string>();

    }


    List<string> updateList;



    #region 单例
    static DragUpdatePool instance;
    public static DragUpdatePool getInstance()
    {
        if (instance == null)
        {
            instance = new DragUpdatePool();
        }
        return instance;
    }
    #endregion
}

public class UpdateConfig
{
    public static readonly string ADD = "add";
    public static readonly string DEL = "del";
}


public class UpdateVO : BaseUpdateVO
{
	public int count;
	public int source;	//出处 1 、脱下装备  2、仓库 3、背包
    public UpdateVO(string type):base(type)
    {
    }
    /// <summary>
    /// addItem appends to whatever list the uList setter last assigned.
    /// </summary>
    private List<PackUpdateVO> _uList = new List<PackUpdateVO>();

    public List<PackUpdateVO> uList
    {
        get { return _uList; }
        set { _uList = value; }
    }

    public void addItem(PackUpdateVO value)
    {
        _uList.Add(value);
    }
	
}
