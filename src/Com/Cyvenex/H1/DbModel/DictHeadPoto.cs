/*
 * Holds one head picture row of type HPTId, tied to HeroId and ordered by ShowOrder.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeadPoto
    {
        public int HPId;
        public int HPTId;
        public int HeroId;
        public string ResourceName;
        public int ShowOrder;
        /// <summary>
        /// BindHero and RType both wrap HeroId as int?, so neither is ever null; a HeroId of 0
        /// reads as 0.
        /// </summary>
        public int? BindHero { get { return HeroId; } }
        public int? RType { get { return HeroId; } }
        /// <summary>
        /// PName returns ResourceName.
        /// </summary>
        public string PName { get { return ResourceName; } }
    }
}
