/*
 * Holds one unit's combat numbers, copied from a UIHero once in the constructor and not linked to
 * it afterwards. Percent-style inputs become fractions, and the lower-case stat copies repeat the
 * primary attack, defence and crit values. The skill list comes from SkillLoader already ordered
 * for use, and the glyph-named and id properties pass through to hp, HP, power, powerMax and mId.
 */
using System.Collections.Generic;
using UI;

namespace Battle
{
    // The combat stat block of one hero or monster, taken from its UIHero when a battle is set up.
    public class CharactorData
    {
        /// <summary>
        /// type holds the skill attribute number that SkillLoader sorts by; data is the cached
        /// skill instance shared by every unit that has that skill.
        /// </summary>
        public class SkillEntry
        {
            public int type;
            public int level;
            public SkillData data;
        }

        public int mId;
        public string name;
        public int level;
        public AttributeType attributeType;
        public bool IsEnemy;
        public bool isImmortal;
        public bool isBoss;
        public EmployInfo employInfo;
        /// <summary>
        /// HP is the maximum taken from the hero; hp is the current value and starts equal to it.
        /// </summary>
        public double HP;
        public double hp;
        /// <summary>
        /// power starts at 0 against a cap of 1000.
        /// </summary>
        public int powerMax = 1000;
        public int power;
        public float ATKPhy;
        public float ATKMag;
        public float DEFPhy;
        public float DEFMag;
        public float CriticalPhy;
        public float CriticalMag;
        public float hitRate = 1f;
        public float dodgeRate;
        public float bloodSuck;
        public float ignorePhysicsDefence;
        public float ignoreMagicDefence;
        public float strength;
        public float agility;
        public float intelligence;
        public float atk_p;
        public float atk_d;
        public float speed;
        public float atk_p_pe;
        public float res_p;
        public float crit_d;
        public float def_p;
        public float crit_p;
        public float atk_speed;
        public float def_dispel;
        public float atk_dispel;
        public float acc_p;
        public float physic_rein;
        public float ult_cd;
        public float dmg_thld;
        public List<SkillEntry> skills = new List<SkillEntry>();

        /// <summary>
        /// ࢽ and ࡅ read and write hp and power; ࣃ and ࡕ only read HP and powerMax.
        /// </summary>
        public double ࢽ { get { return hp; } set { hp = value; } }
        public double ࣃ { get { return HP; } }
        public int ࡅ { get { return power; } set { power = value; } }
        public int ࡕ { get { return powerMax; } }

        public int _id { get { return mId; } }
        public int HeroId { get { return mId; } }

        public CharactorData(UIHero hero)
        {
            mId = hero.HeroId;
            name = hero.Name;
            level = hero.LevelId;
            isBoss = hero.IsBoss;
            attributeType = hero.Attributes;
            HP = hero.Hp;
            hp = HP;
            ATKPhy = hero.PhysicalAttack;
            ATKMag = hero.MagicAttack;
            DEFPhy = hero.PhysicmiraViose;
            DEFMag = hero.MagicDefense;
            CriticalPhy = hero.PhysicalCrit;
            CriticalMag = hero.MagicCrit;
            // Percent inputs become fractions: Dodge 15 gives 0.15. Hit is added on top of a base
            // of 1, so Hit 20 gives a hitRate of 1.2 and Hit 0 keeps 1.
            dodgeRate = hero.Dodge * 0.01f;
            hitRate = 1f + hero.Hit * 0.01f;
            bloodSuck = hero.Vampire;
            ignorePhysicsDefence = hero.PhysicmiraVioseIgnore * 0.01f;
            ignoreMagicDefence = hero.MagicDefenseIgnore * 0.01f;
            strength = hero.Strength;
            agility = hero.Agility;
            intelligence = hero.Intelligence;
            // These copies are taken once, so later changes to ATKPhy and the other primaries do
            // not reach them.
            atk_p = ATKPhy;
            atk_d = ATKMag;
            res_p = DEFMag;
            def_p = DEFPhy;
            crit_p = CriticalPhy;
            crit_d = CriticalMag;
            skills = SkillLoader.LoadHeroSkills(hero);
        }
    }
}
