/*
 * Loads a tab-separated id-to-text table from a Resources text asset on first access and serves
 * lookups from it. If the asset is missing, the error is logged once and the table stays empty,
 * because m_lang is already set and loading is not retried.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LanguageTools
{
    public const string TEXTS_PATH = "Language/Texts";

    private static Dictionary<int, string> m_lang;

    public static Dictionary<int, string> lang
    {
        get
        {
            if (m_lang == null)
            {
                Load();
            }
            return m_lang;
        }
    }

    public static string GetText(int id)
    {
        string text;
        // An unknown id gives an empty string.
        return lang.TryGetValue(id, out text) ? text : string.Empty;
    }

    private static void Load()
    {
        m_lang = new Dictionary<int, string>();
        TextAsset asset = Resources.Load<TextAsset>(TEXTS_PATH);
        if (asset == null)
        {
            Debug.LogError("Texts not found: " + TEXTS_PATH);
            return;
        }
        foreach (string line in asset.text.Split('\n'))
        {
            int tab = line.IndexOf('\t');
            int id;
            // tab > 0 requires a non-empty id. The line "2401\tA\\nB\r" stores 2401 as A, a
            // newline, then B. A repeated id keeps the later text.
            if (tab > 0 && int.TryParse(line.Substring(0, tab), out id))
            {
                m_lang[id] = line.Substring(tab + 1).TrimEnd('\r').Replace("\\n", "\n");
            }
        }
    }
}
