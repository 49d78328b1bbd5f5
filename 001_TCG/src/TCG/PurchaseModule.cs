/*
 * Groups the purchase screen's selected tab with its gold and deposit offer lists.
 */
using System.Collections.Generic;

namespace TCG
{
    public class PurchaseModule : DataContainer
    {
        public NumDataHandler<int> tabIdx;
        public ListDataHandler<GoldPurchaseModule> goldPurchaseModules;
        public ListDataHandler<DepositModule> diamonPurchaseModules;   
        /// <summary>
        /// The lists start empty rather than null, so PurchaseMgr can iterate goldPurchaseModules
        /// before any offers are added.
        /// </summary>
        public PurchaseModule()
        {
            goldPurchaseModules.Value = new System.Collections.Generic.List<GoldPurchaseModule>();
            diamonPurchaseModules.Value = new System.Collections.Generic.List<DepositModule>();
            tabIdx.Value = 1;
        }
    }
}
