/*
 * Gives relation records extra read-only names, each aliasing the one cache, summary text or hero
 * list, and defines the entries a relation is built from. RelationHero copies one DictHeroRelation
 * row, RelationAttr copies one DictHeroRelationAddProp row, and SimpleRelationData pairs a
 * relation with an open flag.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace UI
{
    public partial class RelationData
    {
        /// <summary>
        /// All four static names return the one RelationHeroCache dictionary, so a change made
        /// through any of them is seen through the others.
        /// </summary>
        public static Dictionary<int, List<RelationData>> RelationHashDict { get { return RelationHeroCache; } }
        public static Dictionary<int, List<RelationData>> mDictRelationList { get { return RelationHeroCache; } }
        public static Dictionary<int, List<RelationData>> formationDic { get { return RelationHeroCache; } }
        public static Dictionary<int, List<RelationData>> heroRelations { get { return RelationHeroCache; } }
        public int seedHeroId { get { return SummaryId; } }
        public string name { get { return SummaryDesc; } }
        public string mName { get { return SummaryDesc; } }
        public string bonusInfo { get { return ReachDesc; } }
        public List<RelationHero> relationInHeroList { get { return NeedHero; } }
        public List<RelationHero> mHeros { get { return NeedHero; } }
        public List<RelationHero> heroes { get { return NeedHero; } }
    }

    public class RelationHero
    {
        public int RelationId;
        public int HeroId;
        public float mA;
        public int mB;
        /// <summary>
        /// Starts empty and the constructor does not fill it, so attributes are added by whoever
        /// builds the entry.
        /// </summary>
        public List<RelationAttr> RelationAttr = new List<RelationAttr>();

        public int heroId { get { return HeroId; } }
        public int mID { get { return HeroId; } }
        public List<RelationAttr> attrs { get { return RelationAttr; } }

        public RelationHero(DictHeroRelation data)
        {
            RelationId = data.Id;
            HeroId = data.HeroId;
            // FightPowerValNum is cast to float here, while mB copies AddFightPower as it is.
            mA = (float)data.FightPowerValNum;
            mB = data.AddFightPower;
        }
    }

    public class RelationAttr
    {
        public int mType;
        public string addType;
        public float value;

        public RelationAttr(DictHeroRelationAddProp data)
        {
            mType = data.PropId;
            addType = data.ValType;
            // ValNum is cast to float; addType keeps the table's ValType string unchanged.
            value = (float)data.ValNum;
        }
    }

    public class SimpleRelationData
    {
        public RelationData data;
        public bool isOpen;

        public SimpleRelationData(RelationData data, bool isOpen)
        {
            this.data = data;
            this.isOpen = isOpen;
        }
    }
}
