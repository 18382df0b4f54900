/*
 * Builds the small row of up to five hero icons for the player's arena team under smallTeamTran
 * and keeps their used markers in step with ArenaData.usedHeroIds. Icons are made from the
 * ArenaTeamHeroItem prefab using ids from ArenaData.teamHeroIds, then scaled to 0.75 and placed at
 * fixed slots from the positions table. Init and Hide both clear the previous icons first.
 * RefreshTeam rebuilds the row while leaving out used heroes, whereas RefreashMyHero only asks the
 * existing items to recheck their flag.
 */
using UnityEngine;
using UI;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DataSQLite;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Model;
using Cyvenex.H1;

namespace Arena
{
    public class ArenaMyTeamView : MonoBehaviour
    {
        public GameObject ArenaTeamHeroItem;
        public Transform smallTeamTran;
        public GameObject btnShowTeam;
        public GameObject btnShowTeamBg;
        public UILabel Label_NumberEffect;

        /// <summary>
        /// Five slot positions 95 units apart along y = -235. Both builders stop at five heroes, so
        /// the slot index stays inside this array.
        /// </summary>
        UnityEngine.Vector3[] positions = new Vector3[]
        {new Vector3(-400f,-235f,0),new Vector3(-305f,-235f,0),new Vector3( -210f,-235f,0),new Vector3(-115f, -235f, 0f), new Vector3(-20f,-235f,0)};

        #region 新添加的方法
        public void RefreashMyHero()
        {
            for (int i = 0; i < smallTeamTran.childCount; i++)
            {
                ArenaTeamHeroItem item = smallTeamTran.GetChild(i).GetComponent<ArenaTeamHeroItem>();
                if (item != null)

                {
                    item.UpdateView();
                }
            }
        }

        public void RefreshTeam()
        {
            CleanAllHero();
            // index counts only placed heroes, so the kept ones fill consecutive slots. Example:
            // ids [a, b, c] with b used put a at x = -400 and c at x = -305.
            int index = 0;
            for (int i = 0; i < ArenaData.teamHeroIds.Count && i < 5; i++)
            {
                if (ArenaData.usedHeroIds.Contains(ArenaData.teamHeroIds[i]))
                {
                    continue;
                }
                GameObject go = Instantiate(ArenaTeamHeroItem) as GameObject;
                ArenaTeamHeroItem item = go.GetComponent<ArenaTeamHeroItem>();
                if (item != null)
                {
                    item.Init(ArenaData.teamHeroIds[i]);
                }
                go.name = ArenaData.teamHeroIds[i].ToString();
                go.transform.parent = smallTeamTran;
                go.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                go.transform.localPosition = positions[index++];
            }
        }

        public void Init()
        {
            CleanAllHero();
            CreateMyHero();
            // The relation count covers the whole team list, including any heroes past the fifth
            // that get no icon.
            var relationNum = UI.RelationData.GetRelationNum(ArenaData.teamHeroIds);
            Label_NumberEffect.text = relationNum.ToString();
            btnShowTeam.SetActive(true);
            btnShowTeamBg.SetActive(true);
            gameObject.SetActive(true);
        }
        public void Hide()
        {
            CleanAllHero();
            gameObject.SetActive(false);
        }
        #endregion
        private void CleanAllHero()
        {
            // Walks the children from the end. Unity's Destroy is deferred to the end of the
            // frame, so the old icons still count in childCount until then.
            for (int i = smallTeamTran.childCount - 1; i >= 0; i--)
            {
                Destroy(smallTeamTran.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// 创建出相应的英雄显示
        /// </summary>
        private void CreateMyHero()
        {
            for (int i = 0; i < ArenaData.teamHeroIds.Count && i < 5; i++)
            {
                GameObject go = Instantiate(ArenaTeamHeroItem) as GameObject;
                ArenaTeamHeroItem item = go.GetComponent<ArenaTeamHeroItem>();
                if (item != null)
                {
                    item.Init(ArenaData.teamHeroIds[i]);
                }
                go.name = ArenaData.teamHeroIds[i].ToString();
                go.transform.parent = smallTeamTran;
                go.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                go.transform.localPosition = positions[i];
            }
        }
    }
}
