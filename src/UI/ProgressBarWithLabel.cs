using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class ProgressBarWithLabel : MonoBehaviour
    {
        public UISlider slider;
        public UILabel label;
        private float top;
        private List<float> levels;
        public float kbo { set { Init(top, levels, value); } }

        public void Init(string text)
        {
            slider.value = 1f;
            label.text = text;
        }

        // The bar runs from 0 to top over the levels' values; the label shows the level the value is in (2.25 is in the
        // third, a whole 2 fills the second).
        public void Init(float top, List<float> levelValues, float value)
        {
            this.top = top;
            levels = levelValues;
            float part = value - (int)value;
            if (part == 0f && value > 0f)
            {
                part = 1f;
            }
            int index = Mathf.Clamp((int)Mathf.Ceil(value) - 1, 0, levelValues.Count - 1);
            slider.value = part;
            label.text = Mathf.RoundToInt(part * levelValues[index]) + "/" + (int)levelValues[index];
        }
    }
}
