/*
 * Caches the "magic_appliances" config block and keeps a static list of per-instrument Hashtables,
 * each holding a ProtoMagicAppliancesInfo under "info" and a bool under "active". Readers take an
 * entry by index, and writers update entries by type. Config lookups build dotted key paths such
 * as "smelting_levelUp.<type>.attr.<lv>.<prop>" for JsonUtil, after clamping levels to the
 * configured caps. The force methods combine those attribute values, the player's current
 * instrument ranges and signed additional percentages into one score. Most members are static;
 * GetSumForce and its helper need the instance from GetInstance.
 */
using UnityEngine;
using System.Collections;
using System;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;


public class InstrumentUtil
{

    /// <summary>
    /// Element attribute names, used as the last segment of config keys; the force methods reach
    /// them by their position inside propStringList.
    /// </summary>
    public const string wind_attack_min = "wind_attack_min";
    public const string wind_attack_max = "wind_attack_max";
    public const string fire_attack_min = "fire_attack_min";
    public const string fire_attack_max = "fire_attack_max";
    public const string water_attack_min = "water_attack_min";
    public const string water_attack_max = "water_attack_max";
    public const string ray_attack_min = "ray_attack_min";
    public const string ray_attack_max = "ray_attack_max";
    public const string ice_attack_min = "ice_attack_min";
    public const string ice_attack_max = "ice_attack_max";
    public const string wind_defence_min = "wind_defence_min";
    public const string wind_defence_max = "wind_defence_max";
    public const string fire_defence_min = "fire_defence_min";
    public const string fire_defence_max = "fire_defence_max";
    public const string water_defence_min = "water_defence_min";
    public const string water_defence_max = "water_defence_max";
    public const string ray_defence_min = "ray_defence_min";
    public const string ray_defence_max = "ray_defence_max";
    public const string ice_defence_min = "ice_defence_min";
    public const string ice_defence_max = "ice_defence_max";

    /// <summary>
    /// Filled by the first getConfig call that gets a non-null result and reused after that.
    /// </summary>
    private static Dictionary<string, System.Object> config;
    /// <summary>
    /// The index-based readers below use this field directly, not the InstrumentData property, so
    /// the list must be filled before they run.
    /// </summary>
    private static List<System.Object> instrumentData;
    private static List<System.Object> instrumentBodyData;
    private static int selectIndex = 0;

    /// <summary>
    /// InstrumentWindow.destroy resets this to -1.
    /// </summary>
    public static int jump = -1;

    /// <summary>
    /// Read from config on every access. Smelt levels passed to the lookups below are clamped to
    /// this value.
    /// </summary>
    public static int maxSmeltLv
    {
        get
        {
            return JsonUtil.getInt(getConfig(), "smelting_max_lvl");
        }
    }

    /// <summary>
    /// Per-quality seal level caps, indexed directly by the quality number, so the list needs an
    /// entry at every quality that is passed in.
    /// </summary>
    public static List<object> maxSealLv
    {
        get
        {
            return JsonUtil.getMiniObject(getConfig(), "level_limie") as List<object>;
        }
    }

    public static int SelectIndex
    {
        get
        {
            return selectIndex;
        }
        set
        {
            selectIndex = value;
        }
    }

    public static String[] QuasInt = { "ffffff", "07ff01", "00ffff", "cc00ff", "ffb400", "FF0000" };

    /// <summary>
    /// Loads the block only while the cache is null, so a null result is retried on the next call.
    /// </summary>
    public static Dictionary<String, System.Object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("magic_appliances");
        }
        return config;
    }

    /// <summary>
    /// The getter creates an empty list on first read and never returns null from that path; the
    /// setter replaces the whole list.
    /// </summary>
    public static List<object> InstrumentData
    {
        get
        {
            if (instrumentData == null)
                instrumentData = new List<object>();
            return instrumentData;
        }
        set { instrumentData = value; }
    }

    /// <summary>
    /// Copies the smelt-related fields of one entry into a new Hashtable. The keys match
    /// getSealHash, except that the progress is stored under "smeltPro" instead of "sealPro".
    /// </summary>
    public static Hashtable getSmeltHash(int index)
    {
        Hashtable hash = new Hashtable();
        Hashtable table = instrumentData[index] as Hashtable;
        ProtoMagicAppliancesInfo info = table["info"] as ProtoMagicAppliancesInfo;
        hash["type"] = info.type;
        hash["smeltLv"] = info.smelting_lvl;
        hash["smeltPro"] = info.smelting_process;
        hash["quality"] = info.quality;
        hash["sealLv"] = info.seal_soul_lvl;
        return hash;
    }
    public static Hashtable getSealHash(int index)
    {
        Hashtable hash = new Hashtable();
        Hashtable table = instrumentData[index] as Hashtable;
        ProtoMagicAppliancesInfo info = table["info"] as ProtoMagicAppliancesInfo;
        hash["type"] = info.type;
        hash["sealLv"] = info.seal_soul_lvl;
        hash["sealPro"] = info.seal_soul_process;
        hash["quality"] = info.quality;
        hash["smeltLv"] = info.smelting_lvl;
        return hash;
    }

    /// <summary>
    /// Returns the List held by the stored info itself, so a caller that changes it changes the
    /// entry.
    /// </summary>
    public static List<int> getAdditionals(int index)
    {
        Hashtable hash = instrumentData[index] as Hashtable;
        ProtoMagicAppliancesInfo info = hash["info"] as ProtoMagicAppliancesInfo;
        return info.additionals;
    }
    /// <summary>
    /// Unboxes "active" directly, so an entry without that key, or with a non-bool value, throws.
    /// </summary>
    public static bool getActive(int index)
    {
        bool active = false;
        Hashtable hash = instrumentData[index] as Hashtable;
        active = (bool)hash["active"];
        return active;
    }
    public static int getType(int index)
    {
        int type = 0;
        Hashtable hash = instrumentData[index] as Hashtable;
        ProtoMagicAppliancesInfo info = hash["info"] as ProtoMagicAppliancesInfo;
        type = info.type;
        return type;
    }

    /// <summary>
    /// Reads the next-level seal row. Below the cap C it uses row sealLv; at or above C it clamps
    /// to C and uses row C-1, the last row. For example, with cap 10, level 4 reads
    /// "sealSoul_levelUp.&lt;type&gt;.process.4.0", while level 12 reads "...process.9.0". Cost
    /// slot 0 goes to itemCost and slot 1 to moneyCost, and itemId does not depend on the level.
    /// </summary>
    public static Hashtable getSealConfig(int type, int sealLv, int quality)
    {
        Hashtable hash = new Hashtable();
        Dictionary<String, System.Object> json = getConfig();
        if (sealLv >= Convert.ToInt32(maxSealLv[quality]))
        {
            sealLv = Convert.ToInt32(maxSealLv[quality]);
            hash["totalProcess"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".process." + (sealLv - 1) + ".0");
            hash["itemCost"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".cost." + (sealLv - 1) + ".0");
            hash["moneyCost"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".cost." + (sealLv - 1) + ".1");
        }
        else
        {
            hash["totalProcess"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".process." + (sealLv) + ".0");
            hash["itemCost"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".cost." + (sealLv) + ".0");
            hash["moneyCost"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".cost." + (sealLv) + ".1");
        }
        hash["itemId"] = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".cost_item");
        return hash;
    }
    public static int getSmeltingActivate(int type)
    {
        Dictionary<String, System.Object> json = getConfig();
        // The "smelting_activate" list is zero-based while types start at 1, hence type - 1.
        return Convert.ToInt32((JsonUtil.getMiniObject(json, "smelting_activate") as List<object>)[type - 1]);
    }
    public static int getOpenLevel()
    {
        return JsonUtil.getInt(getConfig(), "open_level");
    }
    /// <summary>
    /// Uses the same clamping as getSealConfig. Below maxSmeltLv it reads process row smeltLv; at
    /// or above it, it reads row maxSmeltLv - 1. Here the process entry is read as a single value,
    /// not as a pair.
    /// </summary>
    public static Hashtable getSmeltConfig(int type, int smeltLv)
    {
        Hashtable hash = new Hashtable();
        Dictionary<String, System.Object> json = getConfig();
        if (smeltLv >= maxSmeltLv)
        {
            smeltLv = maxSmeltLv;
            hash["totalProcess"] = JsonUtil.getInt(json, "smelting_levelUp." + type + ".process." + (smeltLv - 1));
        }
        else
        {
            hash["totalProcess"] = JsonUtil.getInt(json, "smelting_levelUp." + type + ".process." + (smeltLv));
        }
        return hash;
    }

    /// <summary>
    /// Collects every attribute in propStringList whose value at this seal level is non-zero.
    /// Unlike getSealConfig, it clamps only when sealLv is strictly above the cap, and it reads row
    /// sealLv itself. The names in propStringList are all distinct, so Add never meets a duplicate
    /// key.
    /// </summary>
    public static Dictionary<string, int> getSealPropDic(int type, int sealLv, int quality)
    {
        Dictionary<string, int> dic = new Dictionary<string, int>();
        if (sealLv > Convert.ToInt32(maxSealLv[quality]))
        {
            sealLv = Convert.ToInt32(maxSealLv[quality]);
        }
        int value;
        foreach (String str in propStringList)
        {
            value = JsonUtil.getInt(getConfig(), "sealSoul_levelUp." + type + ".attr." + sealLv + "." + str);
            if (value != 0)
                dic.Add(str, value);
        }
        return dic;
    }

    /// <summary>
    /// Smelt counterpart of getSealPropDic, clamped to maxSmeltLv instead of the per-quality seal
    /// cap.
    /// </summary>
    public static Dictionary<string, int> getSmeltPropDic(int type, int smeltLv)
    {
        Dictionary<string, int> dic = new Dictionary<string, int>();
        if (smeltLv > maxSmeltLv)
        {
            smeltLv = maxSmeltLv;
        }
        int value;
        foreach (String str in propStringList)
        {
            value = JsonUtil.getInt(getConfig(), "smelting_levelUp." + type + ".attr." + smeltLv + "." + str);
            if (value != 0)
                dic.Add(str, value);
        }
        return dic;
    }

    /// <summary>
    /// Updates level and progress on every entry of the given type, not only the first. The info
    /// object is changed in place, and the same table is stored back in its own slot.
    /// </summary>
    public static void setSmelt(int type, int smelt, int process)
    {
        for (int i = 0; i < instrumentData.Count; i++)
        {
            Hashtable table = instrumentData[i] as Hashtable;
            ProtoMagicAppliancesInfo info = table["info"] as ProtoMagicAppliancesInfo;
            if (info.type == type)
            {
                info.smelting_lvl = smelt;
                info.smelting_process = process;
                instrumentData[i] = table;
            }
        }
    }

    /// <summary>
    /// Seal counterpart of setSmelt, with the same update-every-match behaviour.
    /// </summary>
    public static void setSeal(int type, int seal, int process)
    {
        for (int i = 0; i < instrumentData.Count; i++)
        {
            Hashtable table = instrumentData[i] as Hashtable;
            ProtoMagicAppliancesInfo info = table["info"] as ProtoMagicAppliancesInfo;
            if (info.type == type)
            {
                info.seal_soul_lvl = seal;
                info.seal_soul_process = process;
                instrumentData[i] = table;
            }
        }
    }

    /// <summary>
    /// Compares id with each element's ToString(), so numeric entries in "appliances_list" match
    /// their decimal text. Returns false when no element matches.
    /// </summary>
    public static bool isInstrument(string id)
    {
        List<object> objectList = JsonUtil.getMiniObject(getConfig(), "appliances_list") as List<object>;
        for (int i = 0; i < objectList.Count; i++)
        {
            if (id == objectList[i].ToString())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Types 1 to 5 map to consecutive text ids; any other type gives an empty string.
    /// </summary>
    public static string getTypeStr(int type)
    {
        string str = "";
        switch (type)
        {
            case 1:
                str = LanUtil.getValue(112008);
                break;
            case 2:
                str = LanUtil.getValue(112009);
                break;
            case 3:
                str = LanUtil.getValue(112010);
                break;
            case 4:
                str = LanUtil.getValue(112011);
                break;
            case 5:
                str = LanUtil.getValue(112012);
                break;
        }
        return str;
    }

    /// <summary>
    /// Picks the quality name by text id; quality 6 and unlisted qualities get no name. The name,
    /// even an empty one, is then wrapped in a bracket tag built from ToolUtil.QuasInt[quality +
    /// tool] and closed with "[-]". tool therefore shifts the array index, and quality + tool must
    /// stay inside that array.
    /// </summary>
    public static string getQualityStr(int quality, int tool = 0)
    {
        string str = "";
        switch (quality)
        { 
            case 2:
                str = LanUtil.getValue(112000);
                break;
            case 3:
                str = LanUtil.getValue(112001);
                break;
            case 4:
                str = LanUtil.getValue(112002);
                break;
            case 5:
                str = LanUtil.getValue(112003);
                break;
            case 6:
                break;
        }
        str = string.Format("[{0}]" + str + "[-]", ToolUtil.QuasInt[quality + tool]);
        return str;
    }

    /// <summary>
    /// Scores the additional percentages against the player's current range for this type. Positive
    /// entries sum into the attack percent; zero and negative entries sum into the defence percent
    /// by absolute value. Attack adds (min+max)/4 times its percent, and defence adds (min+max)/3.
    /// Example: attack 100..200, defence 60..90 and additionals [10, -20] give 300/4*0.10 = 7.5
    /// plus 150/3*0.20 = 10, so 17.5, which Convert.ToInt32 rounds to even, giving 18.
    /// </summary>
    public static int GetItemForce(int type, List<int> additionalList)
    {
        // The player range arrays are indexed by type - 1.
        double attack_min = PlayerData.getInstance().data.instrumentAttack_lower[type - 1];
        double attack_max = PlayerData.getInstance().data.instrumentAttack_upper[type - 1];
        double defen_min = PlayerData.getInstance().data.instrumentDefence_lower[type - 1];
        double defen_max = PlayerData.getInstance().data.instrumentDefence_upper[type - 1];
        double attackMultiplyer = 0;
        double defenMultiplyer = 0;
        for (int j = 0; j < additionalList.Count; j++)
        {
            if (additionalList[j] > 0)
            {
                attackMultiplyer += additionalList[j];
            }
            else
            {
                defenMultiplyer += -additionalList[j];
            }
        }
        defenMultiplyer = Math.Abs(defenMultiplyer);
        double tempForce = 0;
        if (attackMultiplyer > 0)
        {
            double force = (attack_max + attack_min) / 4 * (attackMultiplyer / 100);
            tempForce += force;
        }
        if (defenMultiplyer > 0)
        {
            double force = (defen_max + defen_min) / 3 * (defenMultiplyer / 100);
            tempForce += force;
        }
        return Convert.ToInt32(tempForce);
    }

    /// <summary>
    /// Scores a smelt level in three parts. First, the four elemental values of this type at that
    /// level. Second, the additional-percentage bonus, worked out as in GetItemForce but on those
    /// config values instead of the player's ranges. Third, a general stat term. The result is
    /// returned unrounded.
    /// </summary>
    public static double GetSmeltForce(int type, int smeltLv, List<int> additionalList)
    {
        if (smeltLv > maxSmeltLv)
        {
            smeltLv = maxSmeltLv;
        }
        Dictionary<string, System.Object> json = getConfig();
        // For type t, propStringList[5+2t] and [6+2t] are that element's attack min and max, and
        // [15+2t] and [16+2t] its defence min and max. Type 1 reads indices 7, 8, 17 and 18
        // (wind); type 5 reads 15, 16, 25 and 26 (ice).
        double attack_min = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[5 + 2 * type]);
        double attack_max = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[6 + 2 * type]);
        double defen_min = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[15 + 2 * type]);
        double defen_max = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[16 + 2 * type]);
        double attackMultiplyer = 0;
        double defenMultiplyer = 0;
        for (int j = 0; j < additionalList.Count; j++)
        {
            if (additionalList[j] > 0)
            {
                attackMultiplyer += additionalList[j];
            }
            else
            {
                defenMultiplyer += -additionalList[j];
            }
        }
        defenMultiplyer = Math.Abs(defenMultiplyer);
        // Unlike GetItemForce, the raw elemental values count toward the score themselves, before
        // the percentage bonus.
        double tempForce = attack_max + attack_min + defen_max + defen_min;
        if (attackMultiplyer > 0)
        {
            double force = (attack_max + attack_min) / 4 * (attackMultiplyer / 100);
            tempForce += force;
        }
        if (defenMultiplyer > 0)
        {
            double force = (defen_max + defen_min) / 3 * (defenMultiplyer / 100);
            tempForce += force;
        }
        // Indices 0 to 6 are the general stats, health through dodge.
        int health = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[0]);
        int attack = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[1]);
        int defence = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[2]);
        int crit = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[3]);
        int toughness = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[4]);
        int hit = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[5]);
        int dodge = JsonUtil.getInt(json, "smelting_levelUp." + type + ".attr." + smeltLv + "." + propStringList[6]);
        double info = 0.0f;
        // The sum is attack + defence + health/50 + 2*hit + 2*dodge + crit + toughness +
        // attack*damage + 2*defence*reduction, then doubled. For example, health 500 alone adds
        // 500/50*2 = 20. Dividing by 50f keeps the health share fractional.
        info += attack + defence + health / 50f + hit * 2 + dodge * 2 + crit + toughness + attack * PlayerData.getInstance().data.damage + defence * 2 * PlayerData.getInstance().data.reduction;
        info *= 2;
        return tempForce + info;
    }

    /// <summary>
    /// Same calculation as GetSmeltForce but on the seal rows, with the level clamped to the
    /// per-quality cap from maxSealLv.
    /// </summary>
    public static double GetSealForce(int type, int sealLv, List<int> additionalList, int quality)
    {
        if (sealLv > Convert.ToInt32(maxSealLv[quality]))
        {
            sealLv = Convert.ToInt32(maxSealLv[quality]);
        }
        Dictionary<string, System.Object> json = getConfig();
        double attack_min = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[5 + 2 * type]);
        double attack_max = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[6 + 2 * type]);
        double defen_min = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[15 + 2 * type]);
        double defen_max = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[16 + 2 * type]);
        double attackMultiplyer = 0;
        double defenMultiplyer = 0;
        for (int j = 0; j < additionalList.Count; j++)
        {
            if (additionalList[j] > 0)
            {
                attackMultiplyer += additionalList[j];
            }
            else
            {
                defenMultiplyer += -additionalList[j];
            }
        }
        defenMultiplyer = Math.Abs(defenMultiplyer);
        double tempForce = attack_max + attack_min + defen_max + defen_min;
        if (attackMultiplyer > 0)
        {
            double force = (attack_max + attack_min) / 4 * (attackMultiplyer / 100);
            tempForce += force;
        }
        if (defenMultiplyer > 0)
        {
            double force = (defen_max + defen_min) / 3 * (defenMultiplyer / 100);
            tempForce += force;
        }
        int health = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[0]);
        int attack = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[1]);
        int defence = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[2]);
        int crit = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[3]);
        int toughness = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[4]);
        int hit = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[5]);
        int dodge = JsonUtil.getInt(json, "sealSoul_levelUp." + type + ".attr." + sealLv + "." + propStringList[6]);
        double info = 0.0f;
        info += attack + defence + health / 50f + hit * 2 + dodge * 2 + crit + toughness + attack * PlayerData.getInstance().data.damage + defence * 2 * PlayerData.getInstance().data.reduction;
        info *= 2;
        return tempForce + info;
    }

    /// <summary>
    /// Scores one element of a ToolVO. It first takes the additionals of the player's instrument
    /// whose type text has this type number at character index 7. If several match, the last one
    /// wins; if none matches, the list stays empty. It then sums the VO's proList pairs [name,
    /// value] for this element: flat attack and defence values are doubled, and multi values are
    /// kept as percentages. The first case that applies decides the result: flat attack, then flat
    /// defence, then multipliers on the player's range. If none applies, it returns 0.
    /// </summary>
    private double GetElementForce(ToolVO _vo, string element, int type)
    {
        double attack = 0;
        double defence = 0;
        double attack_multi = 0;
        double defence_multi = 0;
        double multi = 0;
        List<int> additionals = new List<int>();
        for (int i = 0; i < PlayerData.getInstance().data.instrumentList.Count; i++)
        {
            if (type == Convert.ToInt32(PlayerData.getInstance().data.instrumentList[i].type.ToString().Substring(7, 1)))
            {
                additionals = PlayerData.getInstance().data.instrumentList[i].additionals;
            }
        }
        double attackMultiplyer = 0;
        double defenMultiplyer = 0;
        for (int j = 0; j < additionals.Count; j++)
        {
            if (additionals[j] > 0)
            {
                attackMultiplyer += additionals[j];
            }
            else
            {
                defenMultiplyer += -additionals[j];
            }
        }
        defenMultiplyer = Math.Abs(defenMultiplyer);
        // Turns the summed percentages into fractions; for example, 25 becomes 0.25.
        attackMultiplyer /= 100;
        defenMultiplyer /= 100;
        ToolVO v = _vo;
        for (int i = 0; i < v.proList.Count; i++)
        {
            List<object> xx = v.proList[i] as List<object>;
            if (xx[0].ToString() == element + "_attack")
                attack += double.Parse(xx[1].ToString()) * 2;
            else if (xx[0].ToString() == element + "_defence")
                defence += double.Parse(xx[1].ToString()) * 2;
            else if (xx[0].ToString() == element + "_attack_multi")
                attack_multi += double.Parse(xx[1].ToString());
            else if (xx[0].ToString() == element + "_defence_multi")
                defence_multi += double.Parse(xx[1].ToString());
        }
        attack_multi /= 100;
        // The sign of the defence multiplier is flipped before use, so a negative proList value
        // gives a positive contribution.
        defence_multi *= -1;
        defence_multi /= 100;
        if (attack != 0)
        {
            // Example: a doubled attack of 40 with an attack fraction of 0.2 gives 40 + 40*0.2/4 =
            // 42.
            multi = attack + attack * attackMultiplyer / 4;
        }
        else if (defence != 0)
        {
            multi = defence + defence * defenMultiplyer / 3;
        }
        else if (attack_multi != 0 && defence_multi == 0)
        {
            attack = PlayerData.getInstance().data.instrumentAttack_lower[type - 1] + PlayerData.getInstance().data.instrumentAttack_upper[type - 1];
            multi = attack * attack_multi / 4;
        }
        else if (defence_multi != 0 && attack_multi == 0)
        {
            defence = PlayerData.getInstance().data.instrumentDefence_lower[type - 1] + PlayerData.getInstance().data.instrumentDefence_upper[type - 1];
            multi = defence * defence_multi / 3;
        }
        else if(attack_multi != 0 && defence_multi != 0)
        {
            attack = PlayerData.getInstance().data.instrumentAttack_lower[type - 1] + PlayerData.getInstance().data.instrumentAttack_upper[type - 1];
            defence = PlayerData.getInstance().data.instrumentDefence_lower[type - 1] + PlayerData.getInstance().data.instrumentDefence_upper[type - 1];
            // With both multipliers set, the attack term is divided by 4 and the defence term by
            // 3, the same divisors GetItemForce uses.
            multi = attack * attack_multi / 4 + defence * defence_multi / 3;
        }
        return multi;
    }

    /// <summary>
    /// Order matters: the seven general stats sit at 0 to 6, element attack min/max pairs at 7 to
    /// 16 and defence pairs at 17 to 26, each in wind, fire, water, ray, ice order. The force
    /// methods index these slots by type.
    /// </summary>
    public static List<string> propStringList = new List<string>{"health", "attack", "defence", "crit", "toughness", "hit", "dodge",
        wind_attack_min, wind_attack_max, fire_attack_min, fire_attack_max, water_attack_min, water_attack_max,
        ray_attack_min, ray_attack_max, ice_attack_min, ice_attack_max, wind_defence_min, wind_defence_max, 
        fire_defence_min, fire_defence_max, water_defence_min, water_defence_max, ray_defence_min, ray_defence_max,
        ice_defence_min, ice_defence_max};

    /// <summary>
    /// Adds the five element scores, pairing each element name with types 1 to 5 in the same order
    /// as propStringList.
    /// </summary>
    public double GetSumForce(ToolVO vo)
    {
        double total = 0;
        total += GetElementForce(vo, "wind", 1);
        total += GetElementForce(vo, "fire", 2);
        total += GetElementForce(vo, "water", 3);
        total += GetElementForce(vo, "ray", 4);
        total += GetElementForce(vo, "ice", 5);
        return total;
    }

    /// <summary>
    /// Created on first request; GetSumForce is an instance method, so callers reach it through
    /// this.
    /// </summary>
    private static InstrumentUtil instance;
    public static InstrumentUtil GetInstance()
    {
        if (instance == null)
            instance = new InstrumentUtil();
        return instance;
    }
}
