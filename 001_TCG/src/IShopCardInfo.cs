/*
 * Describes one card pack offer: pack type, sprite and spine names, the card list both as a
 * settable string and as an int array, four item slots each with an amount and a Top value, and
 * display, deposit, unlock and sort data.
 */
using TCG;
public interface IShopCardInfo : ISupporedBuyType, ITabIndex
{
    bool Free { get; }

    string CardList { get; set; }   
    int[] CardLst { get; }
    int BagType { get; set; }
    
    string BagSprite { get; set; }
    
    string BagSpine { get; set; }
    bool EnableCost2Icon { get; }
    bool IsStandWholeLine { get; }

    int Item1 { get; }

    int Item2 { get; }

    int Item3 { get; }

    int Item4 { get; }

    int ItemNum1 { get; }

    int ItemNum2 { get; }

    int ItemNum3 { get; }

    int ItemNum4 { get; }

    int Top1 { get; }

    int Top2 { get; }

    int Top3 { get; }

    int Top4 { get; }
    int Deposit { get; }

    int ShowType { get; }

    ShopCardInfo.ShopCardInfoModule Module { get; }

    string Bg { get; }

    string Description { get; }

    int Unlock { get; }

    int SortID { get; }
}
