// NGUI replacement: UIEventListener, UIEventTrigger, UIButton, UIButtonMessage, UIPlaySound, UIInput (handlers run by the
// OnClick/OnPress messages).
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VoidDelegate ࢉ { get => onClick; set => onClick = value; }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick() => onClick?.Invoke(gameObject);
    void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);
}

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() => EventDelegate.Execute(onClick);
}

// A click sends functionName to the target object, with the clicked object.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick() => (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    string mNormalSprite;

    // The sprite shown in the normal state; setting it shows it on the button's sprite.
    public string normalSprite
    {
        get => mNormalSprite;
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null && enabled) sprite.spriteName = value;
        }
    }

    // A disabled button ignores clicks.
    void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}

public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
}

public class UIInput : MonoBehaviour
{
    string mValue = "";
    public string value { get => mValue; set => mValue = value ?? ""; }
}
