/*
 * Month card and deposit state; AdvanceRewardMgr.ProcessFirstTopUp sets it, turning each server
 * flag of 1 into true.
 */
using System;
using tcgData;
using TCG;
using UnityEngine;

namespace TCG
{
    public class FirstTopUpModule : DataContainer
    {
        public NumDataHandler<Int32> endTime;
        public NumDataHandler<bool> canGetMonthReward;
        public NumDataHandler<bool> hasFirstDeposit;
        public NumDataHandler<bool> hasDeposit;
    }
}
