/*
 * Declares the battle's enum types, a helper that swaps player and rival camps, and a two-member
 * interface. Members without explicit numbers take the next integer after the previous one, so
 * their order fixes their numeric values.
 */
namespace Battle
{
    /// <summary>
    /// NONE is 0 and the rest count up from it, so RESOURCES_LOAD is 1 and END is 10.
    /// </summary>
    public enum BattleStateType { NONE = 0, RESOURCES_LOAD, BATTLE_PREPARE, BATTLING, WAIT_FORWARD, FORWARD_TO_NEXT, LAST_ATTACK_STATE, CELEBRATE, PAUSE, RESULT, END }

    public enum CampType { NONE = 0, PLAYER, RIVAL, BOTH }

    public static class CampTool
    {
        /// <summary>
        /// Swaps PLAYER and RIVAL; NONE and BOTH come back unchanged, so Reverse(BOTH) is BOTH.
        /// </summary>
        public static CampType Reverse(CampType camp)
        {
            if (camp == CampType.PLAYER)
                return CampType.RIVAL;
            if (camp == CampType.RIVAL)
                return CampType.PLAYER;
            return camp;
        }
    }

    public enum SpecialCopyType { NONE = 0, PHYSICS_IMMUNE, MAGIC_IMMUNE }

    public enum CharactorState { WAITING = 0, MOVE_TO_NEXT }

    public enum AttackType { NONE = 0, PHYSICS, MAGIC, ADDITION, HOLY, ANGER_CHANGE, BOUNCE }

    public enum BufferClassId { PROPERTY_INFLUENCE = 0, MULTI_PROPERTY_INFLUENCE, HANDLE_BEHIT_BUFFER, YU_NV_BUFFER, DARK_CLOUDS, ICE_FIRE }

    public enum BufferInfluenceType
    {
        /// <summary>
        /// Numbered in order from MOVEMENT = 0, so BLOOD is 7; inserting a member shifts every
        /// later value.
        /// </summary>
        MOVEMENT = 0, MAGIC_IMMUNE, PHYSICS_IMMUNE, LOST, CLOAKING, SILENCE, ARMOR, BLOOD, MOVE_SPEED, ATTACK_SPEED,
        CHARACTOR_SCALE, RENDER, PHYSICS_POWER, MAGIC_POWER, STUN, PHYSICS_CRIT, MAGIC_CRIT, ATTACK_HIT_RATE, MAGIC_HIT_RATE, SKILL_SPEED,
        ATTACK_AND_SKILL_SPEED, MAGIC_DEFENCE, ATTACK_RANGE, DODGE, MISSING, FUNERAL, ANGER, PHYSICS_DAMAGE_REDUCE, AGILITY, INTELLIGENCE,
        STRENGTH, BLOOD_MAGIC, BLOOD_PHYSICS, MAGIC_DAMAGE_REDUCE, PHYSICS_SHIELD, MAGIC_SHIELD, LIGHTLESS_SHIELD, BACK_LIGHT_SHIELD, BLOOD_SUCK, YUN_NV,
        PHYSICS_PIERCE, MAGIC_PIERCE, NIHILITY, ICE_FIRE, MAX_BLOOD, INVINCIBLE, DARK_CLOUD,
        BOUNCE_PP, BOUNCE_PM, BOUNCE_PB, BOUNCE_MP, BOUNCE_MM, BOUNCE_MB, BOUNCE_AP, BOUNCE_AM, BOUNCE_AB
    }

    public enum BufferPositionType { BODY = 0, HEAD, FOOT }

    public enum TargetType { NONE = 0, ALL, ENERMY, FRIEND, SELF }

    public enum SelectTargetStrategy
    {
        /// <summary>
        /// SAME_AS_BEFORE is 0, the default of an unset SelectTargetStrategy field.
        /// </summary>
        SAME_AS_BEFORE = 0, NEAREST, HP_RATIO_LEAST, HP_LEAST, RANDOM, MOST_NEED_ANGER, RANGE_HP_RATIO_LEAST, ATTRIBUTE_SA, ALL,
        RANGE_HP_LEAST, RANGE, HIGHEST_INTELLIGENCE, RANGE_NEAREST_CENTER, RANGE_RANDOM_CENTER, FAST, RANGE_FAST_CENTER, RANGE_SINGE_NEAREST
    }

    public enum SkillState { NONE = 0, BEFORE_CAST, CASTING, ALFTER_CAST }

    public enum ExtraTrigger { NONE = 0, DEAD }

    public enum SkillClassId { ULTIMATE_SKILL = 0, NORMAL_ATTACK, NORMAL_SKILL, PASSIVE_SKILL, BEFORE_BATTLE_SKILL }

    public enum PassitiveMotionType { NONE = 0, BACK, FLY, PULL }

    public enum ProjectCurveType { LINE = 0, CURVE }

    public enum ProjectCollideType { SOURCE_TO_TARGET = 0, POSITION_TARGET, DIRECTION_ONCE, PIERCE, EXTRA_MOVE, CLAIN }

    /// <summary>
    /// Matches PassitiveMotionType member for member (NONE 0, BACK 1, FLY 2, PULL 3);
    /// BattleOnceCast.Init converts one to the other by numeric cast, so both must keep this order.
    /// </summary>
    public enum BulletType { NONE = 0, BACK, FLY, PULL }

    public enum AutoState { NONE = 0, AUTO, AUTO2 }

    public interface ILoader
    {
        bool LoadComplete();
        void UnloadResource();
    }
}
