using System;

/// <summary>
/// Records which [BindTarget] interface a generated view class was made from. Nothing reads it at
/// run time, and the class need not implement the interface.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class BindInterfaceAttribute : Attribute
{
    public Type InterfaceType { get; private set; }

    public BindInterfaceAttribute(Type interfaceType)
    {
        InterfaceType = interfaceType;
    }
}
