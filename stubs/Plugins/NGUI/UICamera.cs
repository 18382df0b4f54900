// NGUI replacement: UICamera (the UI camera; Click/Press deliver a touch to an object as NGUI does).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static UICamera UICam;
    public Camera mCam;

    void Awake()
    {
        UICam = this;
        mCam = GetComponent<Camera>();
    }

    // A tap on an active object: OnPress(true), OnPress(false), then OnClick, each sent to every component of the object.
    public static void Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return;
        Press(go, true);
        Press(go, false);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public static void Press(GameObject go, bool pressed)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
    }
}
