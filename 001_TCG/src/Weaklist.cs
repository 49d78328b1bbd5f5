using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simple weak reference array.
/// </summary>

public class WeakList<T> : List<WeakReference> where T : class
{
    /// <summary>
    /// Is there a reference stored to the object?
    /// </summary>

    public bool Contains(T item)
    {
        return base.Exists(delegate (WeakReference reference)
    {
        // Collected targets are skipped, so a dead entry never matches.
        return reference.Target != null && reference.Target.Equals(item);
    }
        );
    }

    public T this[int idx]
    {
        get
        {
            // Returns null for an entry whose target has been collected, not an exception.
            return base[ idx ].Target as T;
        }
    }


    /// <summary>
    /// Add a new reference to the target object.
    /// </summary>

    public void Add(T item)
    {
        WeakReference wr = new WeakReference(item);
        base.Add(wr);
    }


    /// <summary>
    /// Remove the reference to the target object.
    /// </summary>

    public void Remove(T item)
    {
        // Removes only the first live match, so duplicates need one call each.
        WeakReference wr = base.Find(delegate (WeakReference reference)
        {
            return reference.Target != null && reference.Target.Equals(item);
        }
        );

        if (wr != null)
        {
            base.Remove(wr);
        }
    }

    /// <summary>
    /// Release all references to objects that (no longer) exist.
    /// </summary>

    public void UnloadUnusedAssets()
    {
        int count = base.RemoveAll(
            delegate (WeakReference reference) 
                {
                    return !reference.IsAlive || reference.Target == null; 
                } 
            );
        if ( count > 0 ) 
        {
            Debug.Log( "$$$ unload Unused texture count:" + count );
        }
    }    
}
