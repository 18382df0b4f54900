/*
 * Moves a projectile along a three-key AnimationCurve that arcs from its start height, through a
 * raised midpoint, to the end height. Init builds the curve once through SetCurve. Each Move call
 * may first re-aim the curve with CorrectCurve, depending on the collide type, and then
 * MoveAlongCurve steps x from preServerPos by speed and reads y from the curve. SetCurve gives
 * speed a sign so that x travels toward the end position. One EXTRA_MOVE branch skips the curve
 * and moves in a straight line along the current facing.
 */
using UnityEngine;
namespace Battle
{
    public class CurveProjector : SkillProjector
    {
        public AnimationCurve curve;

        public CurveProjector()
            : base()
        {
        }

        /// <summary>
        /// The arc's midpoint rises curveRange units for every LogicWidth units of horizontal
        /// distance, so a 400-unit flight peaks 400 / 1000 * 250 = 100 units above the start.
        /// </summary>
        const float curveRange = 250f;
        const float LogicWidth = 1000f;
        public void SetCurve()
        {
            Keyframe[] keyframes = new Keyframe[3];
            Vector3 start = this.beginPosition;
            keyframes[0] = new Keyframe(0f, start.y);
            // The peak height is measured from the start height, not the end height, so a shot at
            // a lower target still rises above its own starting point.
            float y = (Mathf.Abs(endPosition.x - start.x) / LogicWidth) * curveRange + start.y;
            // The middle key has zero tangents, so the curve is flat at its apex. Only the first
            // and last keys are smoothed below.
            keyframes[1] = new Keyframe(0.5f, y, 0f, 0f);
            keyframes[2] = new Keyframe(1f, endPosition.y);
            curve = new AnimationCurve(keyframes);
            curve.SmoothTangents(0, 0f);
            curve.SmoothTangents(2, 0f);
            // When the end is to the left of the start, speed is negated so that x in
            // MoveAlongCurve decreases toward the end. SetCurve is called from Init, once per
            // projectile launch.
            if (endPosition.x < beginPosition.x)
            {
                speed = -speed;
            }
        }

        public override void Init(BattleCharactor _caster, BattleCharactor _target, BattleOnceCast _skillCast)
        {
            base.Init(_caster, _target, _skillCast);
            this.SetCurve();
        }

        public override void Move(float time)
        {
            // Only SOURCE_TO_TARGET, CLAIN, and EXTRA_MOVE without targetIsTarget re-aim the
            // curve. The other listed types follow the curve fixed at Init.
            switch (this.projectCollideType)
            {
                case ProjectCollideType.SOURCE_TO_TARGET:
                    CorrectCurve();
                    break;
                case ProjectCollideType.POSITION_TARGET:
                    break;
                case ProjectCollideType.DIRECTION_ONCE:
                    break;
                case ProjectCollideType.PIERCE:
                    break;
                case ProjectCollideType.EXTRA_MOVE:
                    if (this.targetIsTarget)
                    {
                        float preValue = 0;
                        // Abs is used because SetCurve may already have negated speed. The sign
                        // comes from the current facing instead.
                        if (this.transform.right.x > 0)
                        {
                            preValue = Mathf.Abs(this.speed);
                        }
                        else
                        {
                            preValue = -Mathf.Abs(this.speed);
                        }
                        float preValue1 = 0;
                        // A facing with zero x gives no vertical speed. Otherwise y speed is x
                        // speed times the slope right.y / right.x.
                        if (this.transform.right.x == 0)
                        {
                            preValue1 = 0;
                        }
                        else
                        {
                            preValue1 = preValue * this.transform.right.y / this.transform.right.x;
                        }
                        // The position is built from preServerPos plus velocity times time, not
                        // from the current position, and this branch returns before the curve step
                        // runs.
                        this.transform.localPosition = preServerPos + new Vector3(preValue * time, preValue1 * time, 0);
                        return;
                    }
                    else
                    {
                        CorrectCurve();
                    }
                    break;
                case ProjectCollideType.CLAIN:
                    CorrectCurve();
                    break;
            }
            MoveAlongCurve(time);
        }

        private void MoveAlongCurve(float deltaTime)
        {
            // rate is the fraction of horizontal distance covered. For example, begin x 0, end x
            // 400 and x 100 give 0.25, which is fed to curve.Evaluate for y.
            float x = preServerPos.x + this.speed * deltaTime;
            float rate = 0;
            // When start and end share an x, rate stays 0 to avoid dividing by zero, so y is the
            // first key's height.
            if (this.beginPosition.x != this.endPosition.x)
            {
                rate = (x - this.beginPosition.x) / (endPosition.x - this.beginPosition.x);
            }
            float y = curve.Evaluate(rate);
            this.transform.localPosition = new Vector3(x, y, this.transform.localPosition.z);
            // The rotation is updated only when x has changed, so a zero step leaves the last
            // facing in place.
            if (preServerPos.x != x)
            {
                // Faces the projectile along the step just taken. Atan2 covers the full circle, so
                // flipping the y scale keeps the sprite upright when moving left.
                float angle = (Mathf.Atan2(y - preServerPos.y, x - preServerPos.x)) * Mathf.Rad2Deg;
                this.transform.eulerAngles = new Vector3(0, 0, angle);
                if (this.transform.right.x < 0)
                {
                    this.transform.localScale = new Vector3(1, -1, 1);
                }
                else
                {
                    this.transform.localScale = Vector3.one;
                }
            }
        }

        public void CorrectCurve()
        {
            // The keys are rebuilt only when CorrectTargetPosition returns true. The first key
            // keeps the original start height, while the peak is recomputed from the new
            // horizontal distance.
            if (this.CorrectTargetPosition())
            {
                Keyframe[] keyframes = this.curve.keys;
                float y = (Mathf.Abs(endPosition.x - beginPosition.x) / LogicWidth) * curveRange + beginPosition.y;
                keyframes[1] = new Keyframe(0.5f, y, 0f, 0f);
                keyframes[2] = new Keyframe(1f, endPosition.y);
                this.curve.keys = keyframes;
                // Only the end key is re-smoothed, because the start key's tangent from SetCurve
                // is left unchanged.
                this.curve.SmoothTangents(2, 0f);
            }
        }
    }
}
