/*
 * Holds one enemy row of a copy level. Its read-only properties expose the stored fields under
 * other names, so code that uses any of those names reads the same data.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyEnemy
    {
        public int Id;
        public int CLId;
        public int HeroId;
        public int HeroStarId;
        public int HQId;
        public int HeroLev;
        public bool IsBoss;
        public int BattleOrder;
        public int DropMoney;
        public double HQInfluence;
        /// <summary>
        /// EnemyID and enemyId both return Id, so changing Id changes both.
        /// </summary>
        public int EnemyID { get { return Id; } }
        public int enemyId { get { return Id; } }
        public int Lv { get { return HeroLev; } }
        public int DictQualityId { get { return HQId; } }
        /// <summary>
        /// Star wraps HeroStarId as int?, so it is never null: a HeroStarId of 0 reads back as 0,
        /// not as a missing star.
        /// </summary>
        public int? Star { get { return HeroStarId; } }
        public double Rate { get { return HQInfluence; } }
        public int number;
    }
}
