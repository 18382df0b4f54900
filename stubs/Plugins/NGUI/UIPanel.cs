// NGUI replacement: UIPanel, UIScrollView (clip region and offset; the scroll view moves its content against the clip).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public enum RenderQueue { Automatic, StartAt, Explicit }

    public Vector2 clipOffset;
    internal Vector4 baseClipRegion;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public int sortingOrder;

    public void SetRect(float x, float y, float width, float height) =>
        baseClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
}

public class UIScrollView : MonoBehaviour
{
    public UIProgressBar verticalScrollBar;
    UIPanel mPanel;
    Vector3 mStart;
    bool mStarted;

    // A scroll view always has its panel (NGUI requires one on the same object).
    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>() ?? gameObject.AddComponent<UIPanel>();
            return mPanel;
        }
    }

    Vector3 Start3 { get { if (!mStarted) { mStarted = true; mStart = transform.localPosition; } return mStart; } }

    // How far the content reaches below the clip region's height.
    float Extent
    {
        get
        {
            float top = float.MinValue, bottom = float.MaxValue;
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
            {
                if (w.transform == transform) continue;
                float y = 0f, s = 1f;
                for (Transform t = w.transform; t != null && t != transform; t = t.parent) { y = y * t.localScale.y + t.localPosition.y; s *= t.localScale.y; }
                Vector4 d = w.drawingDimensions;
                top = Mathf.Max(top, y + d.w * s);
                bottom = Mathf.Min(bottom, y + d.y * s);
            }
            float view = panel.baseClipRegion.w;
            return top < bottom ? 0f : Mathf.Max(0f, top - bottom - view);
        }
    }

    void MoveTo(Vector3 pos)
    {
        Vector3 d = pos - transform.localPosition;
        transform.localPosition = pos;
        panel.clipOffset -= new Vector2(d.x, d.y);
    }

    public void ResetPosition()
    {
        MoveTo(Start3);
        UpdateScrollbars();
    }

    // Places the content where the vertical scroll bar says (0 = top, 1 = bottom).
    public void UpdatePosition()
    {
        if (verticalScrollBar == null) return;
        Vector3 s = Start3;
        MoveTo(new Vector3(transform.localPosition.x, s.y + verticalScrollBar.value * Extent, s.z));
    }

    public void UpdateScrollbars()
    {
        if (verticalScrollBar == null) return;
        float e = Extent;
        verticalScrollBar.value = e > 0f ? (transform.localPosition.y - Start3.y) / e : 0f;
    }
}
