/*
 * Wraps a FactionSiegeStoreItemCell as one cell of the drag list and forwards list data and
 * cleanup to it.
 */
using UnityEngine;
using AssemblyCSharp;

public class FactionSiegeStoreListCell : DragListCell
{
    public FactionSiegeStoreItemCell itemcell = null;

    private object data = null;

    protected override void createChildren() { 
        base.createChildren();

        GameObject go = new GameObject();
        itemcell = go.AddComponent<FactionSiegeStoreItemCell>();
        go.name = "itemcell";
        go.layer = gameObject.layer;
        go.transform.parent = gameObject.transform;
        itemcell.transform.localPosition = new Vector3(-4f, 10f, 0f);

        setColliderZ(-1f);
    }

    protected override void setData(object v)
    {
        this.data = v;
        // The item cell is filled 0.1 s later, giving its Start time to build the widgets that
        // setData writes to. setMyData skips this delay, so it needs Start to have already run.
        Invoke("setSingleData", 0.1f);
    }

    public void setSingleData()
    {
        itemcell.setData(this.data);
    }

    public void setMyData(object v)
    {
        itemcell.setData(v);
    }

    public override void clean()
    {
        itemcell.dispose();
        base.clean();
    }

}
