namespace TCG
{
    /// <summary>
    /// An offer placed on a tab of the shop: its name, the tab (group) it sits on, and itself when
    /// asked for as its own type.
    /// </summary>
    public interface ITabIndex
    {
        int ID { get; }
        string Name { get; }
        int TabIndex { get; }
        ITabIndex Assign<T>();
    }
}
