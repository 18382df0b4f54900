/*
 * Moves a projectile in a straight line along its current facing. Move dispatches on the collide
 * type. The homing cases (SOURCE_TO_TARGET, CLAIN, and EXTRA_MOVE without targetIsTarget) go
 * through MoveToTargetCh, which turns the projectile toward endPosition whenever
 * CorrectTargetPosition reports true. The remaining cases keep their direction. Every path ends in
 * MoveByXSpeed, which places the projectile at preServerPos plus a velocity derived from the
 * facing and speed.
 */
using UnityEngine;

namespace Battle
{
    public class LineProjecter : SkillProjector
    {
        public LineProjecter()
            : base()
        {
        }

        public override void Move(float time)
        {
            switch (this.projectCollideType)
            {
                case ProjectCollideType.SOURCE_TO_TARGET:
                    MoveToTargetCh(time);
                    break;
                case ProjectCollideType.POSITION_TARGET:
                    MoveByXSpeed(time);
                    break;
                case ProjectCollideType.DIRECTION_ONCE:
                    MoveByXSpeed(time);
                    break;
                case ProjectCollideType.PIERCE:
                    MoveByXSpeed(time);
                    break;
                case ProjectCollideType.EXTRA_MOVE:
                    if (this.targetIsTarget)
                    {
                        MoveByXSpeed(time);
                    }
                    else
                    {
                        MoveToTargetCh(time);
                    }
                    break;
                case ProjectCollideType.CLAIN:
                    MoveToTargetCh(time);
                    break;
            }
        }

        /// <summary>
        /// Re-aiming happens before the step, so the movement in the same call already uses the
        /// corrected facing.
        /// </summary>
        protected virtual void MoveToTargetCh(float time)
        {
            if (this.CorrectTargetPosition())
            {
                this.CorrectDirection();
            }
            MoveByXSpeed(time);
        }

        private void MoveByXSpeed(float deltaTime)
        {
            float preValue = 0;
            // The x velocity takes its sign from the facing. A facing with exactly zero x falls to
            // the else branch and moves by -speed in x.
            if (this.transform.right.x > 0)
            {
                preValue = this.speed;
            }
            else
            {
                preValue = -this.speed;
            }
            float preValue1 = 0;
            if (this.transform.right.x == 0)
            {
                preValue1 = 0;
            }
            else
            {
                // The y velocity keeps the facing's slope. For example, right (0.6, 0.8) with
                // speed 10 gives x 10 and y 10 * 0.8 / 0.6 ≈ 13.3 per unit time.
                preValue1 = preValue * this.transform.right.y / this.transform.right.x;
            }
            // The position is offset from preServerPos, not from the current position, so
            // deltaTime acts as time elapsed since preServerPos was recorded.
            this.transform.localPosition = preServerPos + new Vector3(preValue * deltaTime, preValue1 * deltaTime, 0);
        }

        public override void CorrectDirection()
        {
            // The facing points from the current position to endPosition. z is zeroed so the
            // rotation stays within the x-y plane.
            Vector3 preDir = endPosition - this.transform.localPosition;
            preDir.z = 0;
            this.transform.right = preDir;
            Vector3 upV = this.transform.up;
            // When the rotation leaves the sprite upside down, the y scale is flipped. The sign
            // is set from the current direction, so calling this again keeps the same result.
            if (upV.y < 0)
            {
                Vector3 preScale = this.transform.localScale;
                preScale.y = -Mathf.Abs(preScale.y);
                this.transform.localScale = preScale; //反转
            }
            else
            {
                Vector3 preScale = this.transform.localScale;
                preScale.y = Mathf.Abs(preScale.y);
                this.transform.localScale = preScale;
            }
        }
    }
}
