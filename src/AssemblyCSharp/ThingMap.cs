/*
 * Indexes scene things by roleId as a string, and also keeps user players in playerDic. add
 * replaces and disposes any thing already under the id, and remove drops it from both maps. The
 * change methods re-key a thing under a new id. eachValue spreads work over calls: players are
 * visited every time, other things on only one call in 13.
 */
#region 模块信息

using System.Collections.Generic;

#endregion

namespace AssemblyCSharp
{
    internal class ThingMap
    {
        public Dictionary<string, ThingPlayer> thingDic;
        public Dictionary<string,UserPlayer> playerDic;
        private int length;
        private int userLength;

        public ThingMap()
        {
            thingDic = new Dictionary<string, ThingPlayer>();
            playerDic = new Dictionary<string, UserPlayer>();
        }
        public delegate void eachFun(ThingPlayer thing);

        /// <summary>
        /// Other things are visited when roleId % 13 equals each_index, so indexes 0 through 12 in
        /// turn visit each one once; roleId 27 falls on index 1. A negative roleId gives a negative
        /// remainder and matches no index from 0 to 12.
        /// </summary>
        public void eachValue(eachFun func, int each_index)
        {
            foreach(KeyValuePair<string,ThingPlayer> kv in thingDic)
            {
                if(kv.Value.data.kind == AnKind.PLAYER)
                    func(kv.Value);
                else if(kv.Value.data.roleId%13==each_index)
                    func(kv.Value);
            }
        }

        public ThingPlayer get(string id)
        {
            ThingPlayer thing;
            if (thingDic.TryGetValue(id, out thing))
            {
                return thing;
            }
            else
                return null;
        }

        public UserPlayer getUserPlayer(string id)
        {
            UserPlayer thing;
            if (playerDic.TryGetValue(id, out thing))
            {
                return thing;
            }
            else
                return null;
        }

        public void add(ThingPlayer thing)
        {
            string id = thing.data.roleId.ToString();

            // The old thing under this id is disposed before it is overwritten, so one id never
            // holds two live things.
            if (thingDic.ContainsKey(id) && thingDic[id] != null)
            {
                thingDic[id].dispose();
                length--;
            }

            if(thing is UserPlayer)
            {
                playerDic[id] = thing as UserPlayer;
                userLength++;
            }

            thingDic[id] = thing;
            length++;
        }

        public void remove(ThingPlayer thing)
        {
            string id = thing.data.roleId.ToString();

            // Unknown ids return early, so the counters are not decremented twice.
            if (!thingDic.ContainsKey(id))
                return;

            thingDic.Remove(id);

            if(thing is UserPlayer)
            {
                playerDic.Remove(id);
                userLength--;
            }

            length--;
        }

        public Dictionary<string, ThingPlayer> things
        {
            get
            {
                return thingDic;
            }
        }

        public void changePlayerId(long oldId, long newId)
        {
            // Only the keys and the avatar's name change. Any thing already under newId is removed
            // from thingDic without being disposed.
            ThingPlayer avatar = get("" + oldId);
            if (avatar != null)
            {
                // roleId changes first; playerDic is rekeyed from the old id below.
                avatar.data.roleId = newId;
                avatar.avatar.name = "" + newId;
                thingDic.Remove("" + oldId);
                if (thingDic.ContainsKey("" + newId))
                {
                    thingDic.Remove("" + newId);
                }
                thingDic.Add("" + newId, avatar);
                if (playerDic.ContainsKey("" + oldId))
                {
                    playerDic.Remove("" + oldId);
                    playerDic["" + newId] = avatar as UserPlayer;
                }
                if (PlayerData.getInstance().data.sceneId == 30102)
                {
                    FactionFightingUtil.otherRobotId = newId;
                }
            }
        }

        public void changePetId(long oldId, long newId,long masterId)
        {
            // Both lookups use direct casts, so a thing of another type under either id throws
            // InvalidCastException; a missing id gives null.
            Pet pet = (Pet) get("" + oldId);
            UserPlayer owner = (UserPlayer)get("" + masterId);
            if (pet != null)
            {
                pet.data.roleId = newId;
                if(owner != null)
                    pet.owner = owner;
                pet.avatar.name = "" + newId;
                thingDic.Remove("" + oldId);
                if (thingDic.ContainsKey("" + newId))
                {
                    thingDic.Remove("" + newId);
                }
                // playerDic is not touched here.
                thingDic.Add("" + newId, pet);
            }
        }
    }
}
