namespace TCG
{
    /// <summary>
    /// Read side of a data handler as responders see it; callers cast Value to the field's type.
    /// </summary>
    public interface IDataHandler
    {
        object Value { get; }
    }
}
