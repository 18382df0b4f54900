using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class ProgressBarWithLabel : MonoBehaviour
    {
        public UISlider slider;
        public UILabel label;
        private float start;
        private List<float> levels;
        public float kbo { set { Init(start, levels, value); } }

        public void Init(string text)
        {
            slider.value = 1f;
            label.text = text;
        }

        public void Init(float startLevel, List<float> levelValues, float value)
        {
            start = startLevel;
            levels = levelValues;
            float part = value - (int)value;
            if (part == 0f && value > 0f)
            {
                part = 1f;
            }
            int index = Mathf.Clamp((int)Mathf.Ceil(value) - (int)startLevel, 0, levelValues.Count - 1);
            slider.value = part;
            label.text = Mathf.RoundToInt(part * levelValues[index]) + "/" + (int)levelValues[index];
        }
    }
}
