/*
 * Holds one deposit (diamond) offer copied from a DepositConfig row, with flags for month cards
 * and new items. Purchase passes the offer to PurchaseMgr.Purchase with item text built from
 * messages 1521 and 1522. A month card's reward data is looked up in StaticData by monthId.
 */
using System;
using tcgData;

namespace TCG
{
    public class DepositModule : DataContainer, IPurchase,IGetReward
    {
        public NumDataHandler<int> ID;              // 配表ID
        public NumDataHandler<int> Money;           // 背包充值获得的道具ID
        public NumDataHandler<int> RMB;             // 充值需要消耗的人民币
        public NumDataHandler<int> firstRMB;        // 第一次充值需要消耗的人民币 
        public NumDataHandler<int> monthId;         // 月卡ID 0 不是月卡 ！=0 月卡
        public StrDataHandler iosProductId;         // ios产品Id
        public NumDataHandler<int> shopCardId;      // 对应的ShopCardId
        public StrDataHandler strPayIcon;           // icon名字 没有就不显示
        public NumDataHandler<int> rebacknum;       // 返钻数量 0 表示没有标签
        public NumDataHandler<int> isnew;           // 是否为新品

        public DepositMonthModule MonthRewardModule
        {
            get
            {
                // Looks up the month reward by monthId. A non-month card has monthId 0, so read
                // this only when IsMonthRewardCard is true.
                return StaticData.ms_depositMonthInfos[monthId.Value];
            }
        }
        public bool IsMonthRewardCard
        {
            get { return monthId.Value > 0; }
        }
        public bool IsNewItem
        {
            get { return isnew.Value > 0; }
        }
        public StrDataHandler strEMATag;            // EMA Tag标签
        public StrDataHandler str37Tag;             // 37标签
        public StrDataHandler str37Price;           // 37价格

        /// <summary>
        /// Some config fields map under other names: type fills strPayIcon, returnnum fills
        /// rebacknum, ishot fills isnew and SDK37ShopId fills str37Tag.
        /// </summary>
        public void Parse(DepositConfig config)
        {
            ID.Value = config.ID;
            Money.Value = config.Money;
            RMB.Value = config.RMB;
            firstRMB.Value = config.firstRMB;
            monthId.Value = config.monthId;
            strPayIcon.Value = config.type;
            rebacknum.Value = config.returnnum;
            isnew.Value = config.ishot;
            iosProductId.Value = config.iosProductId;
            strEMATag.Value = config.EMATag;
            shopCardId.Value = config.ShopCardId;
            str37Tag.Value = config.SDK37ShopId;
        }   
        
        /// <summary>
        /// ID is sent as the deposit type and Money as the amount. The message text is not given
        /// {param} arguments, so it must use a {0} slot for string.Format to insert the RMB price.
        /// The lock-screen option is left at its default of false.
        /// </summary>
        public void Purchase(PurchaseMgr.ChannelType channelType, Action onClose = null)
        {
            Singleton<PurchaseMgr>.Instance.Purchase(
                channelType,
                ID.Value,
                Money.Value,
                string.Format(MessageManager.Instance.GetMessageInfo(1521), RMB.Value.ToString()),
                string.Format(MessageManager.Instance.GetMessageInfo(1522), RMB.Value.ToString()),
                onClose, strEMATag.Value, str37Tag.Value
                );
        }

        public void GetReward()
        {
            
        }
    }
}
