/*
 * Holds one of the player's own heroes during an expedition: its hero id, its remaining HP
 * (SpareHP) and its remaining power (SparePower). ExpeditionInfo keeps one of these per hero in
 * SpareHeros, refreshes them from server rows and sends their values when a battle starts. IsLive
 * drives team pruning after a passed stage. tHero returns the attached UIHero if one is set,
 * otherwise a lookup by HeroId.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication.DbModel;
using System.Runtime.Serialization.Formatters.Binary;
using Battle;

namespace UI
{
    public partial class ExpeditionHeroInfo
    {
        /// <summary>
        /// 佣兵血量（HP）
        /// </summary>
        public float SpareHP;

        /// <summary>
        /// 剩余战力攻击
        /// </summary>
        public float SparePower;

        /// <summary>
        /// 用于新伙伴展示随机属性
        /// </summary>
        public UIHero Hero;

        /// <summary>
        /// Matches the key this object is stored under in ExpeditionInfo.SpareHeros.
        /// </summary>
        public int HeroId;

        /// <summary>
        /// Leaves HeroId at 0 and SpareHP at 0, so IsLive is false until data is set.
        /// </summary>
        public ExpeditionHeroInfo() { }
        /// <summary>
        /// Takes only the hero id from the dictionary row; SpareHP and SparePower stay 0 until set.
        /// </summary>
        public ExpeditionHeroInfo(Com.Cyvenex.H1.DbModel.DictHero tDictHero)
        {
            
            HeroId = tDictHero.HeroId;
        }

        /// <summary>
        /// 是否剩余血量
        /// </summary>
        public bool IsLive
        {
            get
            {
                // Any positive remaining HP counts as alive; at 0 PassCopy removes the hero from
                // the team.
                return SpareHP > 0 && true;
            }
        }

        public UIHero tHero
        {
            get
            {
                // An explicitly attached Hero wins; otherwise the hero is looked up by HeroId each
                // time the property is read.
                if(Hero != null)
                {
                    return Hero;
                }
                else
                {
                    return UIHero.GetHeroById(HeroId);
                }
            }
        }

        /// <summary>
        /// Overwrites the id and both remaining values together, without range checks.
        /// </summary>
        public void SetExpeditionHeroData(int heroid, float behp, float batp)
        {
            this.HeroId = heroid;
            SpareHP = behp;
            SparePower = batp;
        }
    }
}
