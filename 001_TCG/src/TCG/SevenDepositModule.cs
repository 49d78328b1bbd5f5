/*
 * Seven-day deposit state copied from S2C_SevenDepositInfo; a hasReward or rewardId of 0 makes
 * IsSevenRechargeProgressFullfilled return false.
 */
using UnityEngine;
using TCG;
using tcgNetwork;
using tcgData;

namespace TCG
{
    public class SevenDepositModule : DataContainer 
    {
        public NumDataHandler<int>		 hasReward;
        public NumDataHandler<int>	     rewardId;
        public NumDataHandler<int>		 rewardIndex;
        public NumDataHandler<int>		 depositCount;
    }
}
