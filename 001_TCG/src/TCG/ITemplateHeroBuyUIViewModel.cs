namespace TCG
{
    /// <summary>
    /// A shop offer that TemplateHeroBuyUI shows as its own item (a card bag, a stage unlock). The
    /// item reads the offer through ITabIndex and ISupporedBuyType; this only marks it.
    /// </summary>
    public interface ITemplateHeroBuyUIViewModel
    {
    }
}
