// NGUI replacement: UIProgressBar, UISlider, UIScrollBar (a value between 0 and 1).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;
    public float value { get => mValue; set => mValue = Mathf.Clamp01(value); }
}

public class UISlider : UIProgressBar
{
    public float ill { get => value; set => this.value = value; }
}

public class UIScrollBar : UISlider
{
    public float barValue { get => value; set => this.value = value; }
}
