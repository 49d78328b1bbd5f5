using System.Collections.Generic;

/// <summary>
/// Implemented by views whose bound properties go through a generated *_ComExt class; the ComExt
/// methods keep each looked-up component here under its property name.
/// </summary>
public interface IComBindExtension
{
    Dictionary<string, UnityEngine.Object> componentCache { get; }
}
