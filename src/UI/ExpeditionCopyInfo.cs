/*
 * Turns one stored expedition-stage row and its list of enemy hero instances into the client's
 * record of that stage. The constructor first copies the row's scalar fields, such as pass and box
 * flags, result, opponent id, spoils and head/nickname fields. It then handles each HeroInfo in
 * turn. It converts the hero, equipment and skill protos to models and builds an
 * ExpeditionEnemyHeroInfo from dictionary data keyed by HeroId. It applies the equipment and
 * skills, refreshes derived state and finally sets the remaining HP and power. GetInstData returns
 * the raw instance for a hero id, and SetAfterBattleData writes post-battle percentages back into
 * the matching enemy entry.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Blo;
using Battle;

namespace UI
{
    public partial class ExpeditionCopyInfo
    {
        /// <summary>
        /// 是否通过此次远征副本
        /// </summary>
        public bool IsPass;

        /// <summary>
        /// Copied from the row's IsOpenBox; ExpeditionInfo moves on to the next stage only when
        /// this and IsPass are both true.
        /// </summary>
        public bool IsOpenTreasure;

        /// <summary>
        /// Key under which ExpeditionInfo.copyInfo stores this record, and the value it compares
        /// against DoneCopyId.
        /// </summary>
        public int CopyId;

        /// <summary>
        /// 怪物组id
        /// </summary>
        public string MonsterGroups;

        public string spoil;

        /// <summary>
        /// Opponent id that BeginBattle sends as the request's PId for this stage.
        /// </summary>
        public long PId;

        public int Result;

        public int IsHasOpenBox;

        /// <summary>
        /// Keyed by HeroId, so if two instances share a HeroId the later one replaces the earlier
        /// entry, while HerosInst still keeps both.
        /// </summary>
        public Dictionary<int, ExpeditionEnemyHeroInfo> EnemyHeroInfo = new Dictionary<int, ExpeditionEnemyHeroInfo>();

        /// <summary>
        /// Raw instances in input order; GetInstData scans this list rather than the dictionary.
        /// </summary>
        public List<HeroInfo> HerosInst = new List<HeroInfo>();

        public ExpeditionCopyInfo(Com.Cyvenex.H1.DbModel.InstExpeditionCopyPlayer tInstCopyPlayer,List<HeroInfo> heroInst)
        {
            MonsterGroups = tInstCopyPlayer.Mgroups;
            IsHasOpenBox = tInstCopyPlayer.IsHasOpenBox.Value;
            Result = tInstCopyPlayer.Result.Value;
            PId = tInstCopyPlayer.PId.Value;
            IsPass = tInstCopyPlayer.IsPass.Value;
            CopyId = tInstCopyPlayer.CopyId.Value;
            IsOpenTreasure = tInstCopyPlayer.IsOpenBox.Value;
            spoil = tInstCopyPlayer.Spoils;
            m_HeadPhotoID = tInstCopyPlayer.HPId;
            m_HeadDes = tInstCopyPlayer.PLId;
            m_ExpeditionDes = tInstCopyPlayer.NickName;
            EnemyHeroInfo.Clear();
            HerosInst.Clear();
            //填充怪物组伙伴
            foreach(var item in heroInst)
            {
                // Each HeroInfo carries separate proto parts for the hero, its equipment and its
                // skills, and each part is converted to its model type here.
                var heroInfo = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerHero(item.instPlayerHeros);
                var heroEquipInfo = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroEquips(item.instHeroEquips);
                var heroSkillInfo = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroSkills(item.instHeroSkills);

                // The dictionary row gives the hero's base data, and SetHeroData then overlays
                // this instance's own hero state on top of it.
                var dictHero = DictHeroDataBlo.GetDictHeroByHeroId(heroInfo.HeroId );
                EnemyHeroInfo[heroInfo.HeroId] = new ExpeditionEnemyHeroInfo(dictHero);
                EnemyHeroInfo[heroInfo.HeroId].SetHeroData(heroInfo);
                foreach (var heroEquip in heroEquipInfo)
                {
                    // Equipment at position 0 is skipped; every other position is passed to
                    // SetEquip.
                    if (heroEquip.EquipPos == 0)
                    {
                        continue;
                    }
                    else
                    {
                        EnemyHeroInfo[heroInfo.HeroId].SetEquip(heroEquip);
                    }
                }

                foreach (var heroSkill in heroSkillInfo)
                {
                    EnemyHeroInfo[heroInfo.HeroId].SetSkill(heroSkill);
                }

                // Both refreshes run after all equipment and skills are applied so that derived
                // values include them; SetExpeditionHeroData runs last and stores the instance's
                // spare HP and power in ResultHP and ResultSP.
                EnemyHeroInfo[heroInfo.HeroId].RefreshEqupmentsState();
                EnemyHeroInfo[heroInfo.HeroId].RefreshHeroAttribute();
                EnemyHeroInfo[heroInfo.HeroId].SetExpeditionHeroData(item.spareHP, item.sparePower);
                HerosInst.Add(item);
            }
        }

        /// <summary>
        /// Linear search on instPlayerHeros.HeroId that returns the first match, or null when no
        /// instance has that id.
        /// </summary>
        public HeroInfo GetInstData(int heroId)
        {
            
            foreach(var item in HerosInst)
            {
                if (item.instPlayerHeros.HeroId == heroId)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Only fighters whose HeroId is already an enemy key are updated; other fighters are
        /// ignored.
        /// </summary>
        public void SetAfterBattleData(BattleCharactor tbc)
        {
            if (EnemyHeroInfo.ContainsKey(tbc.HeroId))
            {
                // Stores HP as a percentage rounded up, e.g. NowHP 37 of MaxHP 120 gives 30.83,
                // which becomes 31.
                EnemyHeroInfo[tbc.HeroId].ResultHP = Mathf.Ceil((float)tbc.NowHP / (float)tbc.MaxHP * 100f);
                EnemyHeroInfo[tbc.HeroId].ResultSP = Mathf.Ceil(tbc.NowSP / tbc.MaxSP * 100f);
            }

        }
    }
}
