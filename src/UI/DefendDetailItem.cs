/*
 * Builds one row of a battle-detail list: a numbered caption, win or lose sprites for both sides
 * from the fight state, and each side's id, name, head photo and up to five hero icons. Attacker
 * and defender are filled by two parallel methods that differ only in which labels and root they
 * write to. Each hero icon is a heroItemPrefab instance whose DefendDetailHeroItem is initialised
 * with that side's HeroInfo.
 */
namespace UI
{
    using Com.Cyvenex.H1.Blo;
    using Com.Cyvenex.H1.Communication;
    using Com.Cyvenex.H1.DbModel;
    using System;
    using UnityEngine;

    public class DefendDetailItem : MonoBehaviour
    {
        //循环
        public GameObject heroItemPrefab;
        //序号
        public UILabel indexLabel;
        //进攻方头像
        public UISprite attackerHead;
        //进攻方ID
        public UILabel attackerIdLabel;
        //进攻方名字
        public UILabel attackerNameLabel;
        //进攻方胜利或失败
        public UISprite attackerResult;
        public Transform attackerHeroRoot;
        //防御方头像
        public UISprite defenderHead;
        //防御方ID
        public UILabel defenderIdLabel;
        //防御方名字
        public UILabel defenderNameLabel;
        //防御方胜利或失败
        public UISprite defenderResult;
        public Transform defenderHeroRoot;
        /// <summary>
        /// Local x offsets for up to five hero icons, 80 apart. Both hero loops stop at five, so
        /// the index never passes the end of this array.
        /// </summary>
        private Vector3[] heroPositions = new Vector3[] { 
            new Vector3(0f, 0f, 0f), 
            new Vector3(80f, 0f, 0f), 
            new Vector3(160f, 0f, 0f), 
            new Vector3(240f, 0f, 0f), 
            new Vector3(320f, 0f, 0f)
        };
        private const string WinSprite = "UI_lunjian_win";
        private const string LoseSprite = "UI_lunjian_lose";

        public void Init(MineralHistoryDetail detail, int index)
        {
            // index is the position supplied by the caller (MineralDataUI counts from 1) and is
            // formatted into localized text 0x7e6.
            this.indexLabel.ipn = string.Format(LanguageTools.GetText(0x7e6), index);
            this.SetResult(detail.fightState);
            this.SetAttacker(detail.records.attacker);
            this.SetDefender(detail.records.defender);
        }
        private void SetResult(int fightState)
        {
            // Only fightState 1 gives the attacker the win sprite. Any other value, including 0 or
            // an unknown code, gives the win to the defender.
            if (fightState == 1)
            {
                this.attackerResult.ࡥ = "UI_lunjian_win";
                this.defenderResult.ࡥ = "UI_lunjian_lose";
            }
            else
            {
                this.attackerResult.ࡥ = "UI_lunjian_lose";
                this.defenderResult.ࡥ = "UI_lunjian_win";
            }
        }

        void SetAttacker(PlayerFightingObj attacker)
        {
            this.attackerIdLabel.ipn = attacker.instPlayers.PLId.ToString();
            this.attackerNameLabel.ipn = attacker.instPlayers.NickName;
            this.attackerHead.ࡥ = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId(attacker.instPlayers.HPId);
            // Capped at five heroes to match heroPositions, so further HeroInfo entries are not
            // shown. Each icon is scaled to 0.6 and placed at heroPositions[i]; for example, the
            // third hero sits at x = 160 under attackerHeroRoot.
            for (int i = 0; (i < attacker.heroInfos.Count) && (i < 5); i++)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.heroItemPrefab) as GameObject;
                obj2.transform.parent = this.attackerHeroRoot;
                obj2.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                obj2.transform.localPosition = this.heroPositions[i];
                obj2.GetComponent<DefendDetailHeroItem>().Init(attacker.heroInfos[i]);
            }
        }

        void SetDefender(PlayerFightingObj defender)
        {
            this.defenderIdLabel.ipn = defender.instPlayers.PLId.ToString();
            this.defenderNameLabel.ipn = defender.instPlayers.NickName;
            this.defenderHead.ࡥ = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId(defender.instPlayers.HPId);
            // Same layout and five-hero cap as SetAttacker, but parented under defenderHeroRoot.
            for (int i = 0; (i < defender.heroInfos.Count) && (i < 5); i++)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.heroItemPrefab) as GameObject;
                obj2.transform.parent = this.defenderHeroRoot;
                obj2.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                obj2.transform.localPosition = this.heroPositions[i];
                obj2.GetComponent<DefendDetailHeroItem>().Init(defender.heroInfos[i]);
            }
        }
    }
}
