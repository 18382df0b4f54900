// NGUI replacement: NGUITools (instantiates a prefab or adds a sprite under a parent).
using UnityEngine;

public static class NGUITools
{
    // A copy of prefab placed at the parent's origin.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        Place(parent, go);
        return go;
    }

    static void Place(GameObject parent, GameObject go)
    {
        go.layer = parent.layer;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    // A new child of parent with a UISprite drawn above the widgets already under parent.
    public static UISprite AddSprite(GameObject parent, UIAtlas atlas, string spriteName)
    {
        var go = new GameObject("Sprite");
        Place(parent, go);
        int depth = -1;
        foreach (UIWidget w in parent.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.depth = depth + 1;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }
}
