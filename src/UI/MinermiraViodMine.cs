/*
 * Mine panel for one defender. It lays out the defender's heroes in a row, sorted by camp, and
 * offers changing defenders or leaving the mine. Leaving sends a request for the current mine. On
 * success the reward in the reply is credited, the mine is removed from the shared data, the
 * defenders are refreshed and the front map is rebuilt. The panel closes whether or not the
 * request worked. RefreshUI updates each hero cell's remaining HP from the current defender.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using Mineral.FSM;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;

namespace UI
{
    public class MinermiraViodMine : MinermiraViodUIBase
    {
        /// <summary>
        /// RefreshUI pairs cell i with GumuPage.curDefender.lsHeros[i], the list sorted in
        /// InitHeroUI.
        /// </summary>
        private List<GameObject> m_lstHeroCells = new List<GameObject>();

        protected override void InitHeroUI()
        {
            m_lstHeroCells.Clear();
            int i = 0;
            Debug.Log("m_kMD.lsHeros: " + m_kMD.lsHeros);
            if (m_kMD.lsHeros == null)
            {
                return;
            }
            // Sorts the shared list in place, so the defender data keeps the camp order
            // afterwards.
            m_kMD.lsHeros.Sort(CampHeroInfo);
            foreach (HeroInfo tmpHeroInfo in m_kMD.lsHeros)
            {
                InstPlayerHero playerHero = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerHero(tmpHeroInfo.instPlayerHeros);
                GameObject mdHeroUI = Object.Instantiate(m_objHeroCell) as GameObject;
                mdHeroUI.transform.parent = m_trHeroBox.transform;
                mdHeroUI.transform.localScale = Vector3.one;
                // Cells sit 110 units apart along x, so the third cell is at x 220.
                mdHeroUI.transform.localPosition = new Vector3(i * 110, 0, 0);
                i++;
                // Each cell is named by its hero's instance id.
                mdHeroUI.name = playerHero.Id.ToString();
                mdHeroUI.GetComponent<MDHeroUIItem>().InitUI(true, playerHero, tmpHeroInfo.spareHP);
                m_lstHeroCells.Add(mdHeroUI);
            }
        }

        /// <summary>
        /// Orders heroes by the camp code of their hero entry; a lookup that throws is logged
        /// and the pair counts as equal.
        /// </summary>
        private int CampHeroInfo(HeroInfo before, HeroInfo after)
        {
            try
            {
                UIHero beforeHero = UIHero.GetHeroById(before.instPlayerHeros.HeroId);
                UIHero afterHero = UIHero.GetHeroById(after.instPlayerHeros.HeroId);
                return beforeHero.CampCode.CompareTo(afterHero.CampCode);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("[ERROR] " + ex);
            }
            return 0;
        }

        public void ToChangeDefend()
        {
            // Only acts while the control is in its waiting state.
            m_kMineralControl.EnterToDefend();
        }

        public void ToLeave()
        {
            CSLeaveMineral leavePack = new CSLeaveMineral();
            leavePack.PMId = GumuPage.curMineralInfo.pmid;
            Debug.Log("PMId: " + leavePack.PMId);

            NetManager.Instance.SendHttp(10140, leavePack, new NetWork.Layer.HttpHandler(LeaveMineralDone), true);
        }

        void LeaveMineralDone(NetWork.Layer.Packet pkg, bool ret)
        {
            if (ret)
            {
                SCLeaveMineral scPack = (SCLeaveMineral)pkg.csb;
                try
                {
                    // With classId 0, propId 1 adds valNum as money and propId 2 adds it as ruby.
                    // With classId 2, valNum of item objId goes to equipment. Other classes credit
                    // nothing. A throw here is logged and does not stop the removal below.
                    if (scPack.classId == 0)
                    {
                        if (scPack.propId == 1)
                        {
                            StaticData.myPlayerInfo.AddMoney(scPack.valNum);
                        }
                        if (scPack.propId == 2)
                        {
                            StaticData.myPlayerInfo.AddRuby(scPack.valNum);
                        }
                    }
                    else if (scPack.classId == 2)
                    {
                        Dictionary<int, int> propDict = new Dictionary<int, int>();
                        propDict.Add((int)scPack.objId, (int)scPack.valNum);
                        StaticData.AddEquipment(propDict);
                    }
                    SDKTools.SDKPrintLog("Leave mineral get:\nClassID: " + scPack.classId + "\nPropID: " + scPack.propId + "\nObjID: " + scPack.objId + "\nNumbet: " + scPack.valNum);
                }
                catch (System.Exception exc)
                {
                    SDKTools.SDKPrintLog("Leave Mineral Error:\n" + exc);
                }                

                StaticData.myGumuInfo.RemoveMineral(GumuPage.curMineralInfo.pmid);
                StaticData.myGumuInfo.RefreshDefendHeros();

                m_kMineralControl.RefreshUIAfterSearch();
            }
            // Also runs on failure, which leaves the mine in place.
            Close();
        }

        /// <summary>
        /// Same cleanup as a successful leave, with no request and no reward.
        /// </summary>
        public void LeaveSuccess() {            
            StaticData.myGumuInfo.RemoveMineral(GumuPage.curMineralInfo.pmid);
            StaticData.myGumuInfo.RefreshDefendHeros();
            m_kMineralControl.RefreshUIAfterSearch();
            Close();
        }

        public override void RefreshUI()
        {
            // Stops at the shorter of the two lists.
            for (int i = 0; i < GumuPage.curDefender.lsHeros.Count && i < m_lstHeroCells.Count; i++)
            {
                m_lstHeroCells[i].GetComponent<MDHeroUIItem>().Refresh(GumuPage.curDefender.lsHeros[i].spareHP);
            }
        }
    }
}
