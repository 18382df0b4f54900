/*
 * Animates a popup label each time its object is enabled. It makes sure TweenPosition and
 * TweenAlpha components exist, then moves from zero to 100 units up over totalDurationTime. It
 * fades out over the second half after delayTime and destroys the object when the fade finishes.
 */
using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Communication.Res;
using Com.Cyvenex.H1.Blo;

public class PopupLabel : MonoBehaviour
{
    public float delayTime = 0;

    public float totalDurationTime = 1;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {

        if (gameObject.GetComponent<TweenPosition>() == null)
        {
            gameObject.AddComponent<TweenPosition>();
            // Newly added tweens are disabled at once so they do not play before being configured
            // below.
            gameObject.GetComponent<TweenPosition>().enabled = false;

        }
        if (gameObject.GetComponent<TweenAlpha>() == null)
        {
            gameObject.AddComponent<TweenAlpha>();
            gameObject.GetComponent<TweenAlpha>().enabled = false;

        }
        gameObject.GetComponent<TweenPosition>().from = Vector3.zero;
        gameObject.GetComponent<TweenPosition>().to = new Vector3(0, 100, 0);
        gameObject.GetComponent<TweenPosition>().duration = totalDurationTime;
        gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        gameObject.GetComponent<TweenPosition>().enabled = true;

        gameObject.GetComponent<TweenAlpha>().from = 1;
        gameObject.GetComponent<TweenAlpha>().to = 0;
        gameObject.GetComponent<TweenAlpha>().duration = totalDurationTime / 2f;
        // With a duration of 1 and no delay, the fade starts at 0.5 and lasts 0.5, ending together
        // with the movement.
        gameObject.GetComponent<TweenAlpha>().delay = delayTime + totalDurationTime / 2f;
        EventDelegate.Add(gameObject.GetComponent<TweenAlpha>().onFinished, () =>
        {
            Destroy(gameObject);
            return;
        });
        gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        gameObject.GetComponent<TweenAlpha>().enabled = true;




    }

    /// <summary>
    /// Has effect only if called before the object is enabled, because OnEnable reads both fields
    /// when it sets up the tweens.
    /// </summary>
    public void SetTotalDurationAnd(float time, float delay)
    {
        totalDurationTime = time;
        delayTime = delay;
    }


}
