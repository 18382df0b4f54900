/*
 * Enemy hero view built on UIHero that adds the hero's remaining HP and SP for an expedition
 * stage. ExpeditionCopyInfo fills both values from the stage data through SetExpeditionHeroData
 * and later overwrites them with post-battle percentages, and IsLive reports whether any HP is
 * left.
 */
using UnityEngine;
using Battle;
using Com.Cyvenex.H1.DbModel;

namespace UI
{
    /// <summary>
    /// 敌方伙伴
    /// </summary>
    public partial class ExpeditionEnemyHeroInfo:UIHero
    {
        /// <summary>
        /// 怒气 
        /// </summary>
        public float ResultSP;
        /// <summary>
        /// 血量
        /// </summary>
        public float ResultHP;
        /// <summary>
        /// Passes the dictionary row straight to the UIHero base; this class adds no setup of its
        /// own.
        /// </summary>
        public ExpeditionEnemyHeroInfo(Com.Cyvenex.H1.DbModel.DictHero tDictHero):base(tDictHero)
        {
        }

        /// <summary>
        /// 是否剩余血量
        /// </summary>
        public bool IsLive
        {
            get
            {
                // Zero or negative HP counts as defeated; GetEnemyHeros lists only enemies for
                // which this is true.
                return ResultHP > 0 && true;
            }
        }

        /// <summary>
        /// Stores behp in ResultHP and batp in ResultSP exactly as given.
        /// </summary>
        public void SetExpeditionHeroData(float behp,float batp)
        {
            this.ResultHP = behp;
            this.ResultSP = batp;
        }
    }
}
