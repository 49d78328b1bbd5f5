using UniRx;

/// <summary>
/// A shop offer paid in gold (cost 1) and/or diamonds (cost 3): its prices, and for each price
/// whether it applies, its text (red while the player cannot pay it) and whether he can pay it.
/// Offers without their own cost members get them from Gold and Rmb.
/// </summary>
public interface ISupporedBuyType
{
    int Rmb { get; }
    int Gold { get; }
    int Recommend { get; }

    bool Cost1Enable { get { return Gold != 0; } }
    bool Cost3Enable { get { return Rmb != 0; } }

    IReadOnlyReactiveProperty<string> Cost1
    {
        get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => PriceText(Gold, currency.GOLD)).ToReadOnlyReactiveProperty(); }
    }

    IReadOnlyReactiveProperty<string> Cost3
    {
        get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => PriceText(Rmb, currency.RMB)).ToReadOnlyReactiveProperty(); }
    }

    IReadOnlyReactiveProperty<bool> Cost1Afford
    {
        get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= Gold).ToReadOnlyReactiveProperty(); }
    }

    IReadOnlyReactiveProperty<bool> Cost3Afford
    {
        get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB >= Rmb).ToReadOnlyReactiveProperty(); }
    }

    static string PriceText(int price, int held)
    {
        if (held >= price)
        {
            return price.ToString();
        }
        return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + price.ToString();
    }
}
