/*
 * Holds one attack or heal as six plain fields. Every property is another name for one of those
 * fields, so writing through any alias changes the same value.
 */
namespace Battle
{
    // One hit or heal on its way to BattleCharactor.DoHpChange; damage handlers may change value.
    public class AttackPackage
    {
        public BattleCharactor attacker;
        public BattleCharactor target;
        public AttackType attackType;
        /// <summary>
        /// Starts as the raw amount. DoHpChange overwrites it with the reduced amount, or with 0
        /// when the target is immune or invincible.
        /// </summary>
        public float value;
        public BattleSkill skill;
        public BattleBuffer buffer;

        /// <summary>
        /// sourceCh is the attacker; damaged, resultCh and mTarget are all the target.
        /// </summary>
        public BattleCharactor sourceCh { get { return attacker; } set { attacker = value; } }
        public BattleCharactor damaged { get { return target; } set { target = value; } }
        public BattleCharactor resultCh { get { return target; } set { target = value; } }
        public BattleCharactor mTarget { get { return target; } set { target = value; } }
        public AttackType atkType { get { return attackType; } set { attackType = value; } }
        public AttackType type { get { return attackType; } set { attackType = value; } }
        public AttackType mAttackType { get { return attackType; } set { attackType = value; } }
        /// <summary>
        /// damage and mPackageWeight both read and write value.
        /// </summary>
        public float damage { get { return value; } set { this.value = value; } }
        public float mPackageWeight { get { return value; } set { this.value = value; } }
        public BattleSkill mPackageData { get { return skill; } set { skill = value; } }
        public BattleBuffer buffer_origin { get { return buffer; } set { buffer = value; } }
    }
}
