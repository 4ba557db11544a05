/*
 * A two-level dictionary whose indexer adds an empty inner dictionary for a missing outer key, so
 * lookups through it do not throw but can add entries.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!this.ContainsKey(key))
                base.Add(key, new Dictionary<T2, T3>());
            Dictionary<T2, T3> ret;
            base.TryGetValue(key, out ret);
            return ret;
        }
    }

    public bool ContainsKey(T1 key1,T2 key2)
    {
        Dictionary<T2, T3> t = null;
        base.TryGetValue(key1, out t);
        // A missing outer key returns false here without adding an inner dictionary.
        if (t == null) return false;
        return t.ContainsKey(key2);
    }
}
