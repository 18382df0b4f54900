// NGUI replacement: UIGrid (lays out its active children in cells, in hierarchy order).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;
    public bool enableReposition;
    public bool ilb { get => repositionNow; set => repositionNow = value; }

    public float verticalSpacing { get => cellHeight; set => cellHeight = value; }

    void Start() => Reposition();

    void Update()
    {
        if (!repositionNow && !enableReposition) return;
        repositionNow = false;
        Reposition();
    }

    // A new list on each call.
    public List<Transform> GetChildList()
    {
        // Children keep their hierarchy order in this stub, while NGUI's UIGrid can also sort
        // them, for example by name or position, before laying them out.
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        trans.parent = transform;
        Lay(GetChildList());
    }

    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        if (!list.Remove(t)) return false;
        Lay(list);
        return true;
    }

    public void Reposition() => Lay(GetChildList());

    void Lay(List<Transform> list)
    {
        int x = 0, y = 0, maxX = 0, maxY = 0;
        foreach (Transform t in list)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        if (pivot == UIWidget.Pivot.TopLeft) return;
        Vector2 po = UIWidget.PivotOffset(pivot);
        int cols = arrangement == Arrangement.Horizontal ? maxX : maxY, rows = arrangement == Arrangement.Horizontal ? maxY : maxX;
        float fx = Mathf.Lerp(0f, cols * cellWidth, po.x), fy = Mathf.Lerp(-rows * cellHeight, 0f, po.y);
        foreach (Transform t in list)
        {
            Vector3 p = t.localPosition;
            t.localPosition = new Vector3(p.x - fx, p.y - fy, p.z);
        }
    }
}
