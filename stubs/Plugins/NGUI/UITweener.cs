// NGUI replacement: UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha (move a value over duration in the player loop, then run onFinished).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// NGUI's UITweener also offers PingPong, which this stub lacks.
    /// </summary>
    public enum Style { Once, Loop }

    public static UITweener current;

    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor, mWait, mDirection = 1f;
    bool mStarted;

    protected abstract void OnUpdate(float factor);

    protected void Update()
    {
        float dt = Time.deltaTime;
        if (!mStarted) { mStarted = true; mWait = delay; }
        if (mWait > 0f)
        {
            mWait -= dt;
            if (mWait > 0f) return;
            dt = -mWait;
        }
        // Progress here is linear in scaled time, while NGUI's tweener can shape it with an easing
        // curve and ignore the time scale.
        mFactor += (duration > 0f ? dt / duration : 1f) * mDirection;
        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
            OnUpdate(mFactor);
            return;
        }
        if (mFactor >= 0f && mFactor <= 1f && duration > 0f) { OnUpdate(mFactor); return; }
        mFactor = Mathf.Clamp01(mFactor);
        OnUpdate(mFactor);
        enabled = false;
        UITweener before = current;
        current = this;
        EventDelegate.Execute(onFinished);
        current = before;
    }

    public void PlayForward() => Play(1f);
    public void PlayReverse() => Play(-1f);

    void Play(float direction)
    {
        mDirection = direction;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        onFinished.Clear();
        EventDelegate.Add(onFinished, del);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) => transform.localPosition = Vector3.Lerp(from, to, f);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f) => transform.localScale = Vector3.Lerp(from, to, f);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) => transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f));
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    public float xv { get => from; set => from = value; }
    public float xw { get => to; set => to = value; }
    public float ࢌ { get => duration; set => duration = value; }
    public float yz { get => delay; set => delay = value; }
    public List<EventDelegate> ࠔ => onFinished;

    // The alpha goes to the widget on the same object.
    protected override void OnUpdate(float f)
    {
        // Only a widget on this object fades here, while NGUI's TweenAlpha can also fade a panel.
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.alpha = Mathf.Lerp(from, to, f);
    }
}
