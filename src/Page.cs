/*
 * Base class of the screens PageManager stacks. The manager calls Open, Cover, Remove, DoReopen
 * and OnCoverPageRemove, and subclasses override the virtual hooks those calls reach.
 */
using System.Collections.Generic;
using UnityEngine;

public class Page : MonoBehaviour
{
    public string pageName;

    public Dictionary<string, string> opt = new Dictionary<string, string>();

    /// <summary>
    /// Each of these properties reads opt at call time, so after Open replaces opt they return the
    /// new dictionary, not the one built at construction.
    /// </summary>
    public Dictionary<string, string> pageStackData { get { return opt; } }

    public Dictionary<string, string> gParam { get { return opt; } }

    public Dictionary<string, string> mParam { get { return opt; } }

    public Dictionary<string, string> TableData { get { return opt; } }

    public Dictionary<string, string> mContextOption { get { return opt; } }

    public Dictionary<string, string> optString { get { return opt; } }

    public Dictionary<string, string> mOptions { get { return opt; } }

    public Dictionary<string, string> uiArgs { get { return opt; } }

    public Dictionary<string, string> _downloadData { get { return opt; } }

    public Dictionary<string, string> _OpenParam { get { return opt; } }

    internal void Open(string name, Dictionary<string, string> options)
    {
        pageName = name;
        // Name and options are stored before DoOpen, so an override can already read them.
        opt = options;
        DoOpen();
        // Runs after DoOpen; SendMessage reaches OnFinishOpen on every component of this
        // GameObject, and DontRequireReceiver keeps it silent when no component defines it.
        SendMessage("OnFinishOpen", null, SendMessageOptions.DontRequireReceiver);
    }

    internal void Cover()
    {
        SaveOptString();
    }

    internal void Remove()
    {
        DoClose();
    }

    protected virtual void DoOpen()
    {
    }

    protected virtual void DoClose()
    {
    }

    public virtual void DoReopen()
    {
    }

    protected virtual void SaveOptString()
    {
    }

    public virtual void OnCoverPageRemove()
    {
    }

    public void Close()
    {
        // The manager runs Remove, and with it DoClose, then destroys this GameObject; a page not
        // in its stack is ignored.
        PageManager.GetInstance().ClosePage(this);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
