// Stand-in for the NGUI toolkit: BetterList<T>, a growable array whose buffer and size are public.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length) Array.Resize(ref buffer, buffer == null ? 8 : buffer.Length * 2);
        buffer[size++] = item;
    }

    public bool Remove(T item)
    {
        int i = buffer == null ? -1 : Array.IndexOf(buffer, item, 0, size);
        if (i < 0) return false;
        --size;
        Array.Copy(buffer, i + 1, buffer, i, size - i);
        buffer[size] = default(T);
        return true;
    }

    public void Clear() { size = 0; if (buffer != null) Array.Clear(buffer, 0, buffer.Length); }

    /// <summary>
    /// This stub returns a new copy holding the first size items, whereas NGUI trims the buffer to
    /// size and returns that array itself.
    /// </summary>
    public T[] ToArray()
    {
        T[] arr = new T[size];
        if (size > 0) Array.Copy(buffer, arr, size);
        return arr;
    }

    public IEnumerator<T> GetEnumerator() { for (int i = 0; i < size; ++i) yield return buffer[i]; }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
