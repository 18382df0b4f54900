/*
 * Scales the object up from zero to full size every time it is enabled, and back down to zero when
 * CloseWidget is called. A callback runs when either animation ends. Opening and closing share one
 * TweenScale on the same object, added on first use. Each path sets that tween's endpoints,
 * duration and finish handler, then restarts it.
 */
using UnityEngine;

public class ScaleOutWidget : MonoBehaviour {
    //打开动画完成以后的callback
    public EventDelegate openFinishCallback;
    /// <summary>
    /// Run by the finish handler that CloseWidget installs. It is called directly from there, so it
    /// needs a value before CloseWidget runs.
    /// </summary>
    public EventDelegate closeCallback;
    /// <summary>
    /// Length in seconds of both the open and close tweens. It is copied into the tween on every
    /// OnEnable and CloseWidget call, so a change takes effect at the next open or close.
    /// </summary>
    public float duration = 1f;

    // Use this for initialization
    void Start () {
    }


    // Update is called once per frame
    void Update () {
    }

    void OnEnable () {
        // A tween added here is disabled at once, so it does not start playing with its default
        // values before it is configured below.
        if (this.gameObject.GetComponent<TweenScale> () == null) {
            this.gameObject.AddComponent<TweenScale> ();
            this.gameObject.GetComponent<TweenScale> ().enabled = false;
        }
        this.gameObject.GetComponent<TweenScale> ().from = Vector3.zero;
        this.gameObject.GetComponent<TweenScale> ().to = Vector3.one;
        this.gameObject.GetComponent<TweenScale> ().duration = duration;
        // The handler replaces any earlier one on every enable and close, so each finish runs only
        // the callback of the latest open or close.
        EventDelegate.Set (this.gameObject.GetComponent<TweenScale>().onFinished, new EventDelegate.Callback (delegate() {
            openFinishCallback.Execute ();
        }));
        // Rewinding puts the widget at zero scale before enabling starts playback, even if a close
        // was still running.
        this.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
        this.gameObject.GetComponent<TweenScale> ().enabled = true;
    }

    public void CloseWidget () {
        if (this.gameObject.GetComponent<TweenScale> () == null) {
            this.gameObject.AddComponent<TweenScale> ();
            this.gameObject.GetComponent<TweenScale> ().enabled = false;
        }
        this.gameObject.GetComponent<TweenScale> ().from = Vector3.one;
        this.gameObject.GetComponent<TweenScale> ().to = Vector3.zero;
        this.gameObject.GetComponent<TweenScale> ().duration = duration;
        EventDelegate.Set (this.gameObject.GetComponent<TweenScale>().onFinished, new EventDelegate.Callback (delegate() {
            closeCallback.Execute ();
        }));
        // Rewinding to full scale means a close started in the middle of an open jumps to full
        // size first, then shrinks.
        this.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
        this.gameObject.GetComponent<TweenScale> ().enabled = true;
    }
}
