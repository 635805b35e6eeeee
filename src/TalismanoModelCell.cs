/*
 * Shows one model in a cell with an attached effect, picked by the item's id and its rank level,
 * and writes a colored status line into a label supplied by the caller. SetData works out a level
 * and a grade from the rank, chooses the asset and the scale, fills the label and starts the model
 * load. LoadModel replaces any earlier model and requests the effect; InitModelEffectComplete
 * attaches the effect. dispose releases and destroys the model.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class TalismanoModelCell : MonoBehaviour
{
    private GameObject model;
    string srcId;

    int modelId;
    /// <summary>
    /// Upper bounds of each grade, checked in order; the first bound that is greater than or equal
    /// to lvl gives the grade index.
    /// </summary>
    private int[] gradeLvl = new int[] { 2, 4, 6, 7 };

    int scale;

    int lvl;

    void Start()
    {

    }
    public void SetData(TalismanVo vo, UILabel lb)
    {
        this.modelId = vo.id;
        this.lvl = vo.rankLvl;
        // Turns the rank into a level in steps of ten. A rank of 25 below the cap gives 25/10+1 =
        // 3; a rank at or above the cap gives cap/10.
        if (this.lvl < TalismanData.maxUpgradeLvl)
            this.lvl = this.lvl / 10 + 1;
        else
            this.lvl = TalismanData.maxUpgradeLvl / 10;

        int grade = 0;

        // For lvl 3 the bound 2 fails and the bound 4 matches, so grade is 1. A lvl above 7
        // matches no bound and keeps grade 0.
        for (int j = 0; j < this.gradeLvl.Length; j++)
        {
            if (this.lvl <= this.gradeLvl[j])
            {
                grade = j;
                break;
            }
        }

        // Id 1 draws at 5 times size, id 2 at 3 times, and every other id at 4 times.
        if (modelId == 1)
        {
            this.scale = 5;
        }
        else if (modelId == 2)
        {
            this.scale = 3;
        }
        else
            this.scale = 4;
        // The asset name is read from "<id>.srcId.<lvl>", for example "2.srcId.3".
        this.srcId = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".srcId." + this.lvl);

        // State 1 gives a green line naming the grade (text id 108443+grade). Any other state
        // gives a red line that also appends the text for id 108430+lvl.
        if (vo.activityState == 1)
            lb.text = "[00FF00]" + string.Format(LanUtil.getValue("108442"), LanUtil.getValue(108443 + grade)) + "[-]"; //颜色
        else
            lb.text = "[FF0000]" + string.Format(LanUtil.getValue("108442"), LanUtil.getValue(108443 + grade)) + string.Format(LanUtil.getValue("108447"), LanUtil.getValue(108430 + this.lvl)) + "[-]";

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(this.srcId, "roles"), this.LoadModel, null);
    }
    /// <summary>
    /// An earlier model is destroyed first, so calling SetData again replaces the model rather than
    /// stacking a second one.
    /// </summary>
    void LoadModel(LoadParam param)
    {
        if (this.model != null)
        {
            Destroy(this.model.gameObject);
            model = null;
        }
        this.model = GameObject.Instantiate(param.assetbundle.Load(srcId, typeof(GameObject))) as GameObject;
        this.model.transform.parent = this.transform;
        this.model.transform.localScale = Vector3.one * this.scale;
        this.model.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(this.model.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId, "roles"));
        // Unlike the preview panel, the effect name here gets a "_B" suffix after the config value
        // at "<id>.effect.<lvl>.1".
        string modelEffect = "GUI_" + JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect." + this.lvl + ".1") + "_B";
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelEffect, "effects/talismanEffect"), InitModelEffectComplete, modelEffect);
    }
    /// <summary>
    /// If dispose cleared the model before the effect arrived, only the bundle is released.
    /// </summary>
    private void InitModelEffectComplete(LoadParam param)
    {
        if (this.model == null)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
            return;
        }
        string effect = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect." + this.lvl + ".0");
        GameObject _obj = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        _obj.transform.parent = this.model.transform.FindChild(effect);
        _obj.transform.localScale = Vector3.one;
        _obj.transform.localEulerAngles = Vector3.zero;
        _obj.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(_obj.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
    }
    /// <summary>
    /// Releases the model path and destroys the model. A pending effect callback then sees a null
    /// model and only releases its own resource.
    /// </summary>
    public void dispose()
    {
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId, "roles"));
        if (this.model != null)
        {
            Destroy(this.model.gameObject);
            model = null;
        }
    }
}
