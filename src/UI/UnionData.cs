/*
 * Holds the player's union state and sends the union requests. Each static method sends one
 * request with the caller's callback and leaves reply handling to that callback. The instance
 * methods then copy reply data in: SetUnionData for the player's own union, SetUnionList for
 * search results, and SetWorShipTimeInfo and GetWorShipReward for the worship count. UIUnion is
 * the per-union row that these methods fill.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

namespace UI
{
    public class UIUnion
    {
        public int cpp;
        public string cpq;
        public string kaa;
        public int cpt;
        public string cpr;
        public int cpu;
    }

    public class UnionData
    {
        public bool cpw;
        public UIUnion ࢼ = new UIUnion();
        public List<UIUnion> cqf = new List<UIUnion>();
        public DateTime cqh;
        public int ࡷ;
        public int cqc;
        public int cqe;
        public int ࢁ;
        public int cqd;
        public int ࢪ;
        public int ࡳ;
        /// <summary>
        /// Compared on each read against the current VIP level, so the result follows VIP changes
        /// without being stored.
        /// </summary>
        public bool kab { get { return StaticData.userData.VipLevel >= cqc; } }
        public int cpz;
        public int cqb;
        public bool cqa;

        public static void AskMyUnionInfo(HttpHandler callback)
        {
            NetManager.Instance.SendHttp(10164, new CSAskUnionInfo(), callback, true);
        }

        public static void AskUnionApply(int unionId, HttpHandler callback)
        {
            CSApplyUnion msg = new CSApplyUnion();
            msg.unionId = unionId;
            NetManager.Instance.SendHttp(10172, msg, callback, true);
        }

        public static void SearchUnion(HttpHandler callback)
        {
            NetManager.Instance.SendHttp(10168, new CSSearchUnion(), callback, true);
        }

        public static void WorshipToPlayer(int playerId, int worshipType, HttpHandler callback)
        {
            CSWorshipGive msg = new CSWorshipGive();
            msg.PId = playerId;
            msg.worshipType = worshipType;
            NetManager.Instance.SendHttp(10186, msg, callback, true);
        }

        public static void AskWorshipInfo(HttpHandler callback)
        {
            NetManager.Instance.SendHttp(10190, new CSGetWorshipInfo(), callback, true);
        }

        public static void AskWorshipReward(HttpHandler callback)
        {
            NetManager.Instance.SendHttp(10188, new CSWorshipGet(), callback, true);
        }

        public void SetUnionData(UnionShow show)
        {
            // An id of 0 or below leaves cpw false, while the id and name are still copied into ࢼ.
            cpw = show.unionId > 0;
            ࢼ.cpp = (int)show.unionId;
            ࢼ.cpq = show.unionName;
        }

        // The unions a player in no union may apply to, as the union list's rows read them.
        public void SetUnionList(SCSearchUnion reply)
        {
            // The list is cleared first so that each search replaces it instead of appending, and
            // an empty reply leaves it empty.
            cqf.Clear();
            foreach (UnionShow show in reply.unionList)
            {
                // mineCount is kept as text in cpr, while level and memberCount stay integers.
                cqf.Add(new UIUnion { cpp = (int)show.unionId, cpq = show.unionName, kaa = show.icon, cpt = show.level, cpr = show.mineCount.ToString(), cpu = show.memberCount });
            }
        }

        public void WorshipDone(int worshipType)
        {
            // worshipType is posted as the TAG_CHANGE payload.
            DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, worshipType);
        }

        public void SetWorShipTimeInfo(SCGetWorshipInfo info)
        {
            cqb = info.count;
        }

        public void GetWorShipReward()
        {
            // Sets cqb to 0 locally; the next SetWorShipTimeInfo call replaces it with the count
            // from the reply.
            cqb = 0;
        }
    }
}
