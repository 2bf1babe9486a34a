/*
 * Wrappers that let Unity serialization such as JsonUtility handle a bare List or Dictionary. The
 * list sits in a serialized field. The dictionary is flattened into parallel key and value lists
 * before serializing and rebuilt from them after deserializing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Serialization<T>
{
    [SerializeField]
    private List<T> target;
    public List<T> ToList() { return target; }
    public Serialization(List<T> target)
    {
        this.target = target;
    }
}

[Serializable]
public class Serialization<TKey, TValue> : ISerializationCallbackReceiver
{
    [SerializeField]
    private List<TKey> keys;
    [SerializeField]
    private List<TValue> values;
    /// <summary>
    /// Not serialized itself. After loading, it exists only because OnAfterDeserialize rebuilds it.
    /// </summary>
    private Dictionary<TKey, TValue> target;
    public Dictionary<TKey, TValue> ToDictionary() { return target; }

    public Serialization(Dictionary<TKey, TValue> target)
    {
        this.target = target;
    }

    public void OnBeforeSerialize()
    {
        // Keys and Values are read from the same unchanged dictionary, so index i in both lists
        // belongs to the same entry.
        keys = new List<TKey>(target.Keys);
        values = new List<TValue>(target.Values);
    }

    public void OnAfterDeserialize()
    {
        // Uses the shorter list, so unmatched trailing keys or values are dropped. Dictionary.Add
        // throws if a key appears twice.
        var count = Math.Min(keys.Count, values.Count);
        target = new Dictionary<TKey, TValue>(count);
        for (var i = 0; i < count; ++i)
        {
            target.Add(keys[i], values[i]);
        }
    }
}
