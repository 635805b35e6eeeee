/*
 * Sends the fashion box's requests on the "default" connection and handles the info reply, which
 * it deserializes and passes to FashionBoxDataControl.SetData. sShowFashion sends nothing and only
 * updates the local preview.
 */
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class FashionBoxProxy : Proxy
{

    public static string NAME = "FashionBoxProxy";
    IConnection con;

    public FashionBoxProxy() : base(NAME)
    {
        con = AssemblyCSharp.ConnectionManager.getConnection ("default");
        MsgUtil.addEventListener("51400657", rFashionInfo);
    }

    #region s

    public void sFashionBoxInfo() {

        // No request goes out until a pack index is set; FashionBoxWindow.destroy resets it to -1.
        if (FashionBoxDataControl.Instance.packIndex == -1) return;

        Proto11400657 request = new Proto11400657();
        request.index = FashionBoxDataControl.Instance.packIndex;
        con.sendMsg<Proto11400657>(request);

    }

    #endregion


    #region r

    private void rFashionInfo(object bc) {
        // A failed reply is ignored, so no rGetBoxInfo notification follows and the list keeps its
        // old contents.
        if ((bc as ByteCode).getErrorCode() == E_ERROR_CODE.SUCCEED) {
            Proto51400657 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto51400657)) as Proto51400657;
            FashionBoxDataControl.Instance.SetData(proto);
        }
    }
    #endregion

    public void sShowFashion(EquipVO equipVO) {
        FashionBoxDataControl.Instance.ShowFashion(equipVO);
    }

    public void sChooseFashion(int id) {

        Proto11400658 request = new Proto11400658();
        request.fashion_id = id;
        con.sendMsg<Proto11400658>(request);

    
    }
    public void rChooseFashion() { 
    
    }
}
