/*
 * Stores values by key and keeps key order in a parallel list, so enumeration yields values in
 * insertion order, or in comparison order after Sort. Every method that changes the contents
 * updates both the list and the dictionary, keeping the same key set in each.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class OrderDictionary<K, V> : IEnumerable<V>
{
    private readonly List<K> m_keys = new List<K>();
    private readonly Dictionary<K, V> m_values = new Dictionary<K, V>();
    private readonly Comparison<V> m_comparison;

    public OrderDictionary() { }

    public OrderDictionary(Comparison<V> comparison)
    {
        m_comparison = comparison;
    }

    public int Count { get { return m_keys.Count; } }

    public V this[K key]
    {
        get { return m_values[key]; }
        set
        {
            // Reassigning an existing key keeps its place in the order.
            if (!m_values.ContainsKey(key)) m_keys.Add(key);
            m_values[key] = value;
        }
    }

    public void Add(K key, V value)
    {
        // A duplicate key throws here before the list changes, so both collections stay matched.
        m_values.Add(key, value);
        m_keys.Add(key);
    }

    public bool ContainsKey(K key) { return m_values.ContainsKey(key); }

    public bool Contains(K key) { return m_values.ContainsKey(key); }

    public bool Remove(K key)
    {
        m_keys.Remove(key);
        return m_values.Remove(key);
    }

    public void Clear()
    {
        m_keys.Clear();
        m_values.Clear();
    }

    public void Sort()
    {
        // Without a comparison, Sort leaves the order unchanged.
        if (m_comparison == null) return;
        List<KeyValuePair<K, V>> pairs = new List<KeyValuePair<K, V>>();
        foreach (K key in m_keys) pairs.Add(new KeyValuePair<K, V>(key, m_values[key]));
        // List.Sort is not stable, so values that compare equal may swap places.
        pairs.Sort((a, b) => m_comparison(a.Value, b.Value));
        m_keys.Clear();
        foreach (KeyValuePair<K, V> pair in pairs) m_keys.Add(pair.Key);
    }

    public IEnumerator<V> GetEnumerator()
    {
        // The keys are copied first, so the dictionary can be changed while enumerating it.
        foreach (K key in m_keys.ToArray()) yield return m_values[key];
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
