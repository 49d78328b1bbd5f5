/*
 * Holds one month-card reward row. Parse copies its ID, day count, rebuy day and daily RMB from a
 * DepositMonthConfig; DepositModule.MonthRewardModule looks it up by ID.
 */
using tcgData;

namespace TCG
{
    public class DepositMonthModule : DataContainer,IGetReward
    {
        public NumDataHandler<int> ID;              // 配表ID
        public NumDataHandler<int> Day;             // 领取的天数
        public NumDataHandler<int> CanBuyDay;       // 下个月领取时间点
        public NumDataHandler<int> RMB;             // 每天可以领取的RMB
        
        public void GetReward()
        {
            
        }

        public void Parse(DepositMonthConfig config)
        {
            ID.Value = config.ID;
            Day.Value = config.Day;
            CanBuyDay.Value = config.CanBuyDay;
            RMB.Value = config.RMB;
        }
    }
}
