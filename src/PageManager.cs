/*
 * Keeps a stack of open pages built from prefabs listed in a tab-separated registry text asset,
 * and tracks which page GameObject is current. OpenPage looks up a name, covers the previous top
 * page, instantiates the prefab, pushes the page and calls Open with options parsed from an
 * a=1&b=2 string. ClosePage removes a page, and when the top one goes it brings back the page
 * below through DoReopen or OnCoverPageRemove. The top bar and bottom slider are plain pages that
 * are not in the stack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PageManager : MonoBehaviour
{
    public const string REGISTRY_PATH = "UI/Pages";

    public static PageManager instance;

    private static Dictionary<string, string[]> m_registry;

    private readonly List<Page> m_pages = new List<Page>();

    /// <summary>
    /// OpenPage sets this to the new top page's GameObject; ClosePage sets it to the top page's, or
    /// to null when a close empties the stack. The properties below all read it.
    /// </summary>
    public GameObject m_currentPage;

    public GameObject ࣁ { get { return m_currentPage; } }

    public Page topBarPage;

    public Page bottomSlider;

    public GameObject _mCurrentPage { get { return m_currentPage; } }
    public GameObject currentPage { get { return m_currentPage; } }
    public GameObject CurrentPage { get { return m_currentPage; } }
    public GameObject headQuartersInfoWindow { get { return m_currentPage; } }
    public GameObject pageRoot { get { return m_currentPage; } }
    public GameObject PageViewPanen { get { return m_currentPage; } }
    public Page TopBar { get { return topBarPage; } }
    public Page Siler { get { return bottomSlider; } }

    public static PageManager GetInstance()
    {
        if (instance == null)
        {
            // AddComponent runs Awake right away, and Awake assigns instance, so the return below
            // gets the new manager; DontDestroyOnLoad keeps it across scene loads.
            GameObject go = new GameObject("PageManager");
            DontDestroyOnLoad(go);
            go.AddComponent<PageManager>();
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
        // The bars are children of the manager and are never added to m_pages, so ClosePage
        // ignores them.
        topBarPage = CreateBar("TopBar");
        bottomSlider = CreateBar("BottomSlider");
    }

    private Page CreateBar(string name)
    {
        GameObject bar = new GameObject(name);
        bar.transform.parent = transform;
        return bar.AddComponent<Page>();
    }

    private static Dictionary<string, string[]> Registry
    {
        get
        {
            if (m_registry == null)
            {
                m_registry = new Dictionary<string, string[]>();
                TextAsset asset = Resources.Load<TextAsset>(REGISTRY_PATH);
                // Each line is split on tabs after a trailing carriage return is dropped. Lines
                // with fewer than three columns or starting with # are skipped, and a repeated
                // name keeps its last line. Column 0 is the page name, 1 the full name of the Page
                // type, 2 the prefab's Resources path, and an optional column 3 equal to cover
                // keeps the page below visible.
                foreach (string line in asset.text.Split('\n'))
                {
                    string[] cols = line.TrimEnd('\r').Split('\t');
                    if (cols.Length >= 3 && !line.StartsWith("#"))
                    {
                        m_registry[cols[0]] = cols;
                    }
                }
            }
            return m_registry;
        }
    }

    public static Dictionary<string, string> ParseOptions(string options)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(options)) return result;
        foreach (string pair in options.Split('&'))
        {
            int eq = pair.IndexOf('=');
            // eq > 0 skips pairs without '=' and pairs with an empty key; only the first '='
            // splits, and a repeated key keeps its last value. Example: a=1&b=x=y&c gives a=1 and
            // b=x=y, and c is dropped.
            if (eq > 0) result[pair.Substring(0, eq)] = pair.Substring(eq + 1);
        }
        return result;
    }

    public Page OpenPage(string name, string options)
    {
        string[] entry;
        if (!Registry.TryGetValue(name, out entry))
        {
            Debug.LogError("No page named " + name);
            return null;
        }
        Type type = typeof(Page).Assembly.GetType(entry[1]);
        bool isCover = entry.Length > 3 && entry[3] == "cover";
        Page below = m_pages.Count > 0 ? m_pages[m_pages.Count - 1] : null;
        if (below != null)
        {
            // The previous top page always gets Cover so it can save its options. It is hidden
            // only when the new page is not a cover page, and ClosePage later shows it again
            // through DoReopen.
            below.Cover();
            if (!isCover) below.gameObject.SetActive(false);
        }
        GameObject go = (GameObject)Instantiate(Resources.Load(entry[2]));
        go.name = name;
        go.transform.parent = transform;
        // A component of the registered type already on the prefab is reused; otherwise one is
        // added.
        Page page = (Page)go.GetComponent(type);
        if (page == null) page = (Page)go.AddComponent(type);
        // The page is pushed and made current before Open, so during DoOpen it is already the top
        // page.
        m_pages.Add(page);
        m_currentPage = go;
        page.Open(name, ParseOptions(options));
        return page;
    }

    public void ClosePage(Page page)
    {
        int index = m_pages.IndexOf(page);
        // A page outside the stack is ignored; any position can be closed, not only the top.
        if (index < 0) return;
        bool isTop = index == m_pages.Count - 1;
        m_pages.RemoveAt(index);
        page.Remove();
        Destroy(page.gameObject);
        // Closing a page below the top, or the last page, leaves the other pages alone and only
        // refreshes the current page.
        if (!isTop || m_pages.Count == 0)
        {
            m_currentPage = m_pages.Count > 0 ? m_pages[m_pages.Count - 1].gameObject : null;
            return;
        }
        Page below = m_pages[m_pages.Count - 1];
        m_currentPage = below.gameObject;
        // A page below that is still active was left visible, as under a cover page, so it gets
        // OnCoverPageRemove; a hidden one is shown again and gets DoReopen.
        if (below.gameObject.activeSelf)
        {
            below.OnCoverPageRemove();
        }
        else
        {
            below.gameObject.SetActive(true);
            below.DoReopen();
        }
    }

    // Each page that grants a hero opens GetNewHeroPage itself after UIHero.TotalGetHero; the scene's own hero display
    // that this call updated belongs to the missing lobby scene.
    public void GetNewHero(int heroId)
    {
    }

    public void ClosePage()
    {
        // Closes the top page; does nothing when the stack is empty.
        if (m_pages.Count > 0) ClosePage(m_pages[m_pages.Count - 1]);
    }
}
