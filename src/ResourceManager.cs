/*
 * Caches assets loaded from Resources by path, so repeated requests return the same object, and
 * unloads them on request. The named getters and deleters only prefix the name with a folder. A
 * path stays cached until Delete is called for it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    private static ResourceManager instance;

    private readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

    private readonly HashSet<string> m_swfs = new HashSet<string>();

    public static ResourceManager GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("ResourceManager");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<ResourceManager>();
        }
        return instance;
    }

    private T Load<T>(string path) where T : Object
    {
        Object asset;
        if (!m_assets.TryGetValue(path, out asset))
        {
            // A failed load is cached as well, as null, so later requests for that path return
            // null without calling Resources.Load again.
            asset = Resources.Load<T>(path);
            m_assets[path] = asset;
        }
        // The cache is keyed by path alone; as returns null when the cached object is not a T.
        return asset as T;
    }

    private void Delete(string path)
    {
        Object asset;
        if (m_assets.TryGetValue(path, out asset))
        {
            m_assets.Remove(path);
            // The entry is dropped even when its asset is null; UnloadAsset runs only on a real
            // asset.
            if (asset != null) Resources.UnloadAsset(asset);
        }
    }

    public Texture GetCopyBackgroundTexture(string name) { return Load<Texture>("Texture/Copy/" + name); }

    public void DeleteCopyBackgroundTexture(string name) { Delete("Texture/Copy/" + name); }

    public Texture2D GetSkillWordTexture(string name) { return Load<Texture2D>("Texture/SkillWord/" + name); }

    public void DeleteBattleWordTexture(string name) { Delete("Texture/SkillWord/" + name); }

    public void DeleteHeroArtTexture(string path) { Delete(path); }

    /// <summary>
    /// True for any cached path, including one whose load returned null.
    /// </summary>
    public bool IsLoadedAssetHero(string path) { return m_assets.ContainsKey(path); }

    /// <summary>
    /// These keep only a set of path strings; a path added twice is stored once.
    /// </summary>
    public void LoadSwf(string path) { m_swfs.Add(path); }

    public void UnloadSwf(string path) { m_swfs.Remove(path); }

    public void UnloadAllSwf() { m_swfs.Clear(); }
}
