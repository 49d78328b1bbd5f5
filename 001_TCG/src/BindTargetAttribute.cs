using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The child path, relative to the view's root, that a property or field is bound to. The
/// generated *_ComExt/_Bind classes do the run-time lookups; Init fills marked fields by hand.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class BindTargetAttribute : Attribute
{
    public string Path { get; private set; }

    public BindTargetAttribute(string path)
    {
        Path = path;
    }

    /// <summary>
    /// Editor helper (context menu): fills every [BindTarget] field of owner from its child. A
    /// path not starting with prefix is looked up under prefix. A GameObject field gets the node,
    /// any other field the component of its type on the node.
    /// </summary>
    public static void Init(MonoBehaviour owner, string prefix)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            BindTargetAttribute bind = (BindTargetAttribute)Attribute.GetCustomAttribute(field, typeof(BindTargetAttribute));
            if (bind == null)
            {
                continue;
            }
            string path = bind.Path.StartsWith(prefix) ? bind.Path : prefix + bind.Path;
            Transform child = owner.transform.Find(path);
            if (child == null)
            {
                Debug.LogWarning(string.Format("{0}: no child at {1} for {2}", owner.name, path, field.Name));
                continue;
            }
            field.SetValue(owner, (field.FieldType == typeof(GameObject)) ? (object)child.gameObject : child.GetComponent(field.FieldType));
        }
    }
}
