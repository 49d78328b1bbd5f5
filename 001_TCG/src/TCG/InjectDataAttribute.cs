using System;

namespace TCG
{
    /// <summary>
    /// Marks a view field to be filled by DataInjector. Injection matches module fields by type,
    /// so unmarked module fields are filled as well; on handler fields the mark changes nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectDataAttribute : Attribute
    {
    }
}
