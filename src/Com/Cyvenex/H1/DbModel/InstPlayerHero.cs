/*
 * Hero instance record of seven fields; every read-only property returns one of them unchanged,
 * and heroId, dictHeroId, hid, ServerID and ࢬ all return HeroId, so renaming or retyping HeroId
 * affects all five, as does changing HQId for HeroQualityId and ࢥ, or LevelId for Level and jqr.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerHero
    {
        public long Id;
        public long PId;
        public int HeroId;
        public int HQId;
        public int LevelId;
        public int StartId;
        public int Exp;
        public int HeroQualityId { get { return HQId; } }
        public int Level { get { return LevelId; } }
        public int StarId { get { return StartId; } }
        public int Exper { get { return Exp; } }
        public int heroId { get { return HeroId; } }
        public int dictHeroId { get { return HeroId; } }
        public int hid { get { return HeroId; } }
        public int ServerID { get { return HeroId; } }
        public int ࢬ { get { return HeroId; } }
        public int ࢥ { get { return HQId; } }
        public int jqr { get { return LevelId; } }
        public int ࡲ { get { return StartId; } }
        public int ࡎ { get { return Exp; } }
        public long jqp { get { return Id; } }
    }
}
