/*
 * Holds the plain data records for scene things: buff records, the shared per-thing record
 * ThingData, its MountsData extension and player buff entries. ThingData mostly exposes public
 * fields. Two lazily cached properties derive values: srcCid resolves a source id through the
 * "robot" mini JSON config, and category classifies the thing from the first character of srcCid.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    internal class BaseBuffData{
        public  int id;
        public  int src_id;
        public  int x;
        public  int y;
    }

    public class ThingData
    {
        public long roleId;
        public int kind;
        public string _category;
        private string _srcCid;
        public string defaultCid;
        public string cid;
        public string material;
        public string modelSrc;
        public string headSrc;
        private string _nickname;

        public int gender;
        public int px;
        public int py;
        public string effect;
        public Vector3 rotation = Vector3.zero;
        public bool isModel;
        public Vector3 scale = Vector3.one;
        public bool canSelect = true;
        public bool useDefault = false;

        public int scene_id;
        /// <summary>
        /// flag, space_id and caller_id default to -1 rather than 0.
        /// </summary>
        public long flag = -1;

        public string league_name;
        public int space_id = -1;
        public string caller_name;
        public long caller_id = -1;
        public int fight_state;
        public int evolve_lvl;
        public List<int> hunterBuffList = new List<int>();

        public string srcCid {
            get {
                // On first read srcCid is looked up under the key cid + ".jid" (cid "123" gives
                // "123.jid"), and falls back to cid itself when the config has no entry.
                if (_srcCid == null) {
                    _srcCid = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), this.cid + ".jid");

                    if (_srcCid == null) _srcCid = cid;
                }

                // While useDefault is set, every read overwrites the cache with the fixed id, so
                // clearing useDefault later keeps that fixed id rather than the looked-up one.
                if (useDefault) _srcCid = "600000001";

                return _srcCid;
            }
            set { _srcCid = value; }
        }

        public int pz = 0;
        /// <summary>
        /// dir starts at 5 and pz at 0 until set.
        /// </summary>
        public int dir = 5;

        public string category {
            get {
                // category is computed once from srcCid's first character: '8' gives "npc", '6' or
                // '7' gives "mounts", anything else gives "monster". An empty srcCid makes
                // Substring throw ArgumentOutOfRangeException. A category set through the setter
                // is never recomputed.
                if (_category == null) {
                    if (srcCid.Substring(0, 1) == "8") _category = "npc"; else if (srcCid.Substring(0, 1) == "6" || srcCid.Substring(0, 1) == "7") _category = "mounts"; else _category = "monster";
                }
                return _category;
            }
            set { _category = value; }
        }

        public string nickname {
            get { return _nickname; }
            set { _nickname = value; }
        }
    }

    public class MountsData : ThingData {
        public int lvl;
        public float speed = 1.0f;
    }

    public class PlayerBuffData{
        public long id;
        public int src_id;
        /// <summary>
        /// value starts at 1 when not assigned.
        /// </summary>
        public int value = 1;
    }
}
