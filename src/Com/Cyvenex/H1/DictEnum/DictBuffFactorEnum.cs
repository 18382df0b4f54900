/*
 * Fourteen members numbered 1 through 14 with no gaps, so casting 0 or any value above 14 yields
 * an unnamed enum value.
 */
namespace Com.Cyvenex.H1.DictEnum
{
    // BFId values of Dict_Buff_Factor.
    public enum DictBuffFactorEnum
    {
        ARMOR = 1,
        MAX_BLOOD = 2,
        PHYSICS_POWER = 3,
        MAGIC_POWER = 4,
        MAGIC_CRIT = 5,
        PHYSICS_CRIT = 6,
        MAGIC_DEFENCE = 7,
        DODGE = 8,
        AGILITY = 9,
        INTELLIGENCE = 10,
        STRENGTH = 11,
        BLOOD_SUCK = 12,
        PHYSICS_PIERCE = 13,
        MAGIC_PIERCE = 14
    }
}
