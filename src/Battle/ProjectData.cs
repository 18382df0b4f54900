using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Communication.Res;
using Com.Cyvenex.H1.Blo;
namespace Battle
{
    /// <summary>
    /// Projectile settings copied from one DictHeroSkillProjectile row.
    /// </summary>
    public class ProjectData
    {

        public float speedX;           // project fly speed
        public float speedY;
        public int acceleratedSpeed;
        public Vector3 startPos;         // project start position
        public Vector3 endPos;           // project end position
        public ProjectCurveType trackType;     // project fly track
        public ProjectCollideType collideType;// project collide type
        // collideTriggerTime: Denotes the beginning of time for enemies to be injured while the projectile collides with a hero.
        // collideTriggerTime < 0: immedietly cause damage
        // collideTriggerTime >= 0 : collide after target displacement reach  (endPos - startPos) * collideTriggerTime
        public float collideTriggerTime;


        public ProjectData(DictHeroSkillProjectile dictHeroSkillProjectile)
        {
            speedX = (float)dictHeroSkillProjectile.XVelocity;
            speedY = (float)dictHeroSkillProjectile.YVelocity;
            acceleratedSpeed = dictHeroSkillProjectile.ZVelocity;
            // Both positions use z -20. .Value throws if a start coordinate is null.
            startPos = new Vector3(dictHeroSkillProjectile.startPositionX.Value, dictHeroSkillProjectile.startPositionY.Value, -20);
            endPos = new Vector3((float)dictHeroSkillProjectile.endPositionX, (float)dictHeroSkillProjectile.endPositionY, -20);
            // The casts are unchecked, so a number with no enum member passes through unchanged.
            trackType = (ProjectCurveType)dictHeroSkillProjectile.curveType;
            collideType = (ProjectCollideType)dictHeroSkillProjectile.collideType;
            collideTriggerTime = (float)dictHeroSkillProjectile.collideTriggerTime;
        }
    }
}
