/*
 * AddChild reparents an object under the grid, appends it to gameObjectList and repositions the
 * whole row. Reposition places item i at x = i times columnSpace, while RepositionActive packs
 * only the active items and leaves inactive ones where they were.
 */
using System.Collections.Generic;
using UnityEngine;

/// Lays out its children in one row, columnSpace apart, in the order they were added.
public class SimpleGrid : MonoBehaviour
{
    public float columnSpace = 100f;
    /// <summary>
    /// Public, so objects added straight to it are neither reparented nor placed until Reposition
    /// runs.
    /// </summary>
    public List<GameObject> gameObjectList = new List<GameObject>();
    public List<GameObject> ࢴ { get { return gameObjectList; } }

    public List<GameObject> m_ChildList { get { return gameObjectList; } }
    public List<GameObject> actionObj { get { return gameObjectList; } }
    public List<GameObject> RepositionItems { get { return gameObjectList; } }
    public List<GameObject> ElementGameObjectList { get { return gameObjectList; } }
    public List<GameObject> children { get { return gameObjectList; } }
    public List<GameObject> items { get { return gameObjectList; } }
    public List<GameObject> itemList { get { return gameObjectList; } }
    public List<GameObject> childList { get { return gameObjectList; } }
    public List<GameObject> m_ListGridChild { get { return gameObjectList; } }
    public List<GameObject> childCount { get { return gameObjectList; } }
    public List<GameObject> lstitem { get { return gameObjectList; } }

    public void AddChild(GameObject go)
    {
        go.transform.parent = transform;
        gameObjectList.Add(go);
        Reposition();
    }

    public void AddChild(Transform t)
    {
        AddChild(t.gameObject);
    }

    public void Reposition()
    {
        // Destroyed objects compare equal to null in Unity, so removing them first keeps the slots
        // gap-free.
        gameObjectList.RemoveAll(go => go == null);
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            gameObjectList[i].transform.localPosition = new Vector3(i * columnSpace, 0f, 0f);
        }
    }

    public void RepositionActive()
    {
        // Null and inactive items are skipped but kept in the list. Example: with columnSpace 100
        // and A active, B inactive, C active, A goes to x 0 and C to x 100, and B does not move.
        int n = 0;
        foreach (GameObject go in gameObjectList)
        {
            if (go != null && go.activeSelf)
            {
                go.transform.localPosition = new Vector3(n++ * columnSpace, 0f, 0f);
            }
        }
    }
}
