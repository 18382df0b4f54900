using UnityEngine;

namespace Battle
{
    // A flying projectile of a skill: it moves each logic tick (Move is the curve or line of the
    // subclass) and applies its once-cast to the target when it reaches the end position.
    public class SkillProjector : MonoBehaviour
    {
        public const float HIT_DISTANCE = 20f;

        public BattleCharactor caster;
        public BattleCharactor target;
        public BattleOnceCast skillCast;
        public Vector3 beginPosition;
        public Vector3 endPosition;
        public Vector3 preServerPos;
        public float speed;
        public ProjectCollideType projectCollideType;
        public bool targetIsTarget;

        public virtual void Init(BattleCharactor _caster, BattleCharactor _target, BattleOnceCast _skillCast)
        {
            caster = _caster;
            target = _target;
            skillCast = _skillCast;
            beginPosition = transform.localPosition;
            preServerPos = beginPosition;
            if (target != null)
                endPosition = target.GetPoint(BufferPositionType.BODY);
        }

        public virtual void Move(float time)
        {
        }

        public virtual void CorrectDirection()
        {
        }

        // Follows a moving target: true when the end position changed.
        public bool CorrectTargetPosition()
        {
            if (target == null || target.isDead)
                return false;
            Vector3 point = target.GetPoint(BufferPositionType.BODY);
            if (point == endPosition)
                return false;
            endPosition = point;
            return true;
        }

        public void OrderedUpdate(float deltaTime)
        {
            preServerPos = transform.localPosition;
            Move(deltaTime);
            if (Mathf.Abs(transform.localPosition.x - endPosition.x) <= HIT_DISTANCE)
            {
                if (target != null && !target.isDead && skillCast != null)
                    skillCast.skill.Effect(skillCast, new System.Collections.Generic.List<BattleCharactor> { target });
                gameObject.SetActive(false);
            }
        }
    }
}
