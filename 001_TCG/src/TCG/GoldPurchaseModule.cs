/*
 * Holds one gold purchase offer parsed from a BuyGoldConfig row and buys it through
 * PurchaseMgr.BuyGold.
 */
using System;
using tcgData;

namespace TCG
{
    public class GoldPurchaseModule : DataContainer
    {
        public NumDataHandler<int> ID;              // 配表ID
        public NumDataHandler<int> RMB;             // 充值需要消耗的人民币
        public NumDataHandler<int> Gold;            // 可以获得的金币数量
        public NumDataHandler<int> Type;            // 充值类型

        public void Parse(tcgData.BuyGoldConfig config)
        {
            ID.Value = config.ID;
            RMB.Value = config.Rmb;
            Gold.Value = config.Gold;
            Type.Value = config.type;
        }


        /// <summary>
        /// On success it shows confirmation 1519 and raises UI_Refresh_Money; errors are not
        /// reported here. BuyGold then refreshes every gold entry after this callback.
        /// </summary>
        public void Purchase()
        {
            Singleton<PurchaseMgr>.Instance.BuyGold(ID.Value, (error) =>
            {
                if(error == (int)tcgData.GameDefine_Error_Code.ERROR_SUC)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1519);
                    EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money);
                }
            });
        }
    }
}
