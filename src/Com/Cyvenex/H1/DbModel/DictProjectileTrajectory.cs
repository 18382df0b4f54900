/*
 * Holds one projectile trajectory type with its name and StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictProjectileTrajectory
    {
        public int PTId;
        public string PTName;
        public string StaticName;
    }
}
