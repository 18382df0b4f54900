/*
 * Shows a shared arena battle inside chat as two mirrored sides, attacker and defender. Each side
 * gets a head sprite, level, name, up to five hero heads and a win or lose sprite. Init with a
 * chat item keeps the battle's parId for RePlay, then fills both sides from the item's arena info.
 * Hero heads are cloned fresh on every Init and only removed by Close, so Close has to run before
 * the next Init or new heads are added under the same parents as the old ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetWork.Layer;

namespace Chat
{
    public class ChatPVPViewCtrl : MonoBehaviour
    {
        const string WIN_SPR_NAME = "UI_lunjian_win";
        const string LOST_SPR_NAME = "UI_lunjian_lose";

        public ChatPage chatPage;
        public GameObject heroHeadPrefab;
        public UISprite attackSpr;
        public UILabel attackLvLabel;
        public UILabel attackNameLabel;
        public Transform attackHeroParent;
        public UISprite attackResultSpr;

        public UISprite defenceSpr;
        public UILabel defenceLvLabel;
        public UILabel defenceNameLabel;
        public Transform defenceHeroParent;
        public UISprite defenceResultSpr;

        private long pvpId;

        /// <summary>
        /// Local positions for hero head slots, 80 units apart along x. Its five entries are why
        /// CreateHeros places at most five heads per side.
        /// </summary>
        private Vector3[] pos = { new Vector3(0, 0), new Vector3(80, 0), new Vector3(160, 0), new Vector3(240, 0), new Vector3(320, 0) };

        public void Init(Com.Cyvenex.H1.Communication.ChatListItem item)
        {
            // Only RePlay uses this id. Calling Init(ChatArenaInfo) directly leaves the previously
            // stored value in place.
            pvpId = item.baseInfo.parId;
            Init(item.arenaInfo);
        }

        public void Init(Com.Cyvenex.H1.Communication.ChatArenaInfo arenaInfo)
        {
            SetHeadIcon(attackSpr, arenaInfo.attackHPId);
            SetLevelLabel(attackLvLabel, arenaInfo.attackPLId);
            SetNameLabel(attackNameLabel, arenaInfo.attackNickName);
            this.CreateHeros(attackHeroParent, arenaInfo.attackHeros);


            SetHeadIcon(defenceSpr, arenaInfo.defenceHPId);
            SetLevelLabel(defenceLvLabel, arenaInfo.defencePLId);
            SetNameLabel(defenceNameLabel, arenaInfo.defenceNickName);
            this.CreateHeros(defenceHeroParent, arenaInfo.defenceHeros);

            // Only the value 1 counts as an attacker win; 0 or any other value gives the win
            // sprite to the defender.
            if (arenaInfo.isAttackWin == 1)
            {
                attackResultSpr.spriteName = WIN_SPR_NAME;
                defenceResultSpr.spriteName = LOST_SPR_NAME;
            }
            else
            {
                attackResultSpr.spriteName = LOST_SPR_NAME;
                defenceResultSpr.spriteName = WIN_SPR_NAME;
            }
        }

        void SetHeadIcon(UISprite spr, int nHPID)
        {
            // A failed head lookup is logged with its id and swallowed. The sprite keeps whatever
            // name it had, and the rest of Init still runs.
            try
            {
                string teamSprName = Com.Cyvenex.H1.Blo.DictTeamHeadBlo.GetTeamHeadByTeamId(nHPID);
                spr.spriteName = teamSprName;
            }
            catch (Exception)
            {
                Debug.LogError("SetHeadIcon Error: nHPID = " + nHPID);
            }
        }
        void SetLevelLabel(UILabel lbl, long playerLevel)
        {
            lbl.text = playerLevel.ToString();
        }

        void SetNameLabel(UILabel lbl, string nickName)
        {
            lbl.text = nickName;
        }

        void CreateHeros(Transform parent, List<Com.Cyvenex.H1.Communication.ChatArenaHeroInfo> list)
        {
            // Stops at the shorter of the list and five. For example, seven heroes give five heads
            // at x = 0, 80, 160, 240 and 320, each scaled to 0.8.
            for (int i = 0; i < list.Count && i < 5; i++)
            {
                GameObject cloneObj = Instantiate(heroHeadPrefab) as GameObject;
                cloneObj.transform.parent = parent;
                cloneObj.transform.localPosition = pos[i];
                cloneObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                cloneObj.GetComponent<PVPViewHeroItems>().InitHeroHead(list[i]);
            }
        }

        void CleanHero(Transform parent)
        {
            // Walks the children from last to first so every index still names an existing child
            // while the loop runs.
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                Destroy(parent.GetChild(i).gameObject);
            }
        }

        public void RePlay()
        {
            // Starts the replay for the battle id stored by Init, then hides this view and
            // destroys its hero heads through Close.
            UI.PvpReplay.ChatPvpReplay(pvpId, UI.PvpReplay.ViewType.ACTIVE_VIEW);
            Close();
        }

        public void Close()
        {
            CleanHero(attackHeroParent);
            CleanHero(defenceHeroParent);
            this.gameObject.SetActive(false);
        }
    }
}
