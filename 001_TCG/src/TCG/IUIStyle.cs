namespace TCG
{
    /// <summary>
    /// A shop offer with its own item layout (Style) that may take a whole row.
    /// </summary>
    public interface IUIStyle
    {
        string Style { get; }
        bool IsStandWholeLine { get; }
    }
}
