using UnityEngine;

/// Fades the animation plane's colour from `from` to `to` over `time` seconds, then disables itself.
public class SwfTweenAlpha : MonoBehaviour
{
    public Color from;
    public Color to;
    public float time = 1f;
    public Color value;
    private float elapsed;

    public void ResetToBegining()
    {
        elapsed = 0f;
        value = from;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        value = new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        GetComponent<FightingAnimation>().Color = value;
        if (t >= 1f)
        {
            enabled = false;
        }
    }
}
