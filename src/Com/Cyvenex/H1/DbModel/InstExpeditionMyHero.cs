/*
 * Hero record with nullable spare HP and power; SpareCollisionValue just returns SparePower.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstExpeditionMyHero
    {
        public int? HeroId;
        public double? SpareHP;
        public double? SparePower;
        public double? SpareCollisionValue { get { return SparePower; } }
    }
}
