/*
 * Moves a slider toward a target at a set speed per second, showing only the fractional part and
 * reporting each whole unit crossed through a callback.
 */
using UnityEngine;

namespace UI
{
    public class RichSmoothBar : MonoBehaviour
    {
        public delegate void UpUnit(int num);

        public UISlider slider;
        public float speed = 1f;
        public float gageValue;
        public float targetValue;
        private UpUnit onUp;

        public void Init(float value, float target, UpUnit up)
        {
            gageValue = value;
            // target is an amount added to value, not an end point: Init(1.5, 2, f) runs to 3.5.
            targetValue = value + target;
            onUp = up;
            slider.value = value - (int)value;
        }

        void Update()
        {
            if (gageValue >= targetValue)
            {
                return;
            }
            float next = Mathf.Min(targetValue, gageValue + speed * Time.deltaTime);
            // From 1.9 to 2.3 crossed is 1, so onUp(1) fires; a long frame can report several
            // units at once.
            int crossed = (int)next - (int)gageValue;
            gageValue = next;
            slider.value = gageValue - (int)gageValue;
            if (crossed > 0 && onUp != null)
            {
                onUp(crossed);
            }
        }
    }
}
