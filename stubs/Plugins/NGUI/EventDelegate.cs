// NGUI replacement: EventDelegate (a callback kept in a list and run when the event fires).
using System.Collections.Generic;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [UnityEngine.SerializeField] Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    // Appends; a callback added twice runs twice.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var ed = new EventDelegate(callback);
        list.Add(ed);
        return ed;
    }

    // Replaces whatever the list held with this one callback.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate ed in list.ToArray()) ed?.Execute();
    }
}
