/*
 * Holds one projectile row: speed, collision radius and count, default start and target points,
 * velocities, trajectory PTId and collision PCId. The aliases read these fields back under other
 * names.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillProjectile
    {
        public int HSPId;
        public double Speed;
        public double CollideRadius;
        public int CollideNum;
        public double ProjectileDefaultX;
        public double ProjectileDefaultY;
        public double TargetX;
        public double TargetY;
        public int PTId;
        public int PCId;
        public int HSRId;
        public double CollideExportAddition;
        public double XVelocity;
        public double YVelocity;
        /// <summary>
        /// ZVelocity is an int, while XVelocity and YVelocity are doubles.
        /// </summary>
        public int ZVelocity;
        public double collideTriggerTime;
        /// <summary>
        /// collideType returns PCId and curveType returns PTId.
        /// </summary>
        public int collideType { get { return PCId; } }
        public int curveType { get { return PTId; } }
        /// <summary>
        /// endPositionX and endPositionY return TargetX and TargetY as double.
        /// </summary>
        public double endPositionX { get { return TargetX; } }
        public double endPositionY { get { return TargetY; } }
        /// <summary>
        /// startPositionX and startPositionY narrow the double fields to float and wrap them as
        /// float?, so they are never null; for example, 1.5 reads as 1.5f, and digits past float
        /// precision are dropped.
        /// </summary>
        public float? startPositionX { get { return (float)ProjectileDefaultX; } }
        public float? startPositionY { get { return (float)ProjectileDefaultY; } }
    }
}
