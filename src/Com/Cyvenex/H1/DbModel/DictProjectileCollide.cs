/*
 * Holds one projectile collision type with its name and StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictProjectileCollide
    {
        public int PCId;
        public string PCName;
        public string StaticName;
    }
}
