namespace TCG
{
    /// <summary>
    /// A data module views bind to and get injected with. Handlers are found by field name on the
    /// DataContainer behind it.
    /// </summary>
    public interface IDataModule
    {
    }
}
