/*
 * Holds one row of the guild PVE table as data handlers, filled from a GuildPveConfig by Parse and
 * read through each handler's Value.
 */
namespace TCG
{
    /// <summary>
    /// One fight against the guild boss (the n-th of the day): what it costs and what it gives.
    /// </summary>
    public class GuildBossPVEData : DataContainer
    {
        public NumDataHandler<int> ID;
        public NumDataHandler<int> Need1;
        public NumDataHandler<int> NeedNum1;
        public NumDataHandler<int> BossHp;
        public NumDataHandler<int> Reward1;
        public NumDataHandler<int> RewardNum1;
        public NumDataHandler<int> Reward2;
        public NumDataHandler<int> RewardNum2;
        public NumDataHandler<int> Reward3;
        public NumDataHandler<int> RewardNum3;

        /// <summary>
        /// Copies each config field into the handler of the same name, one to one and unchecked, so
        /// zero or negative costs and rewards reach the handlers unchanged; a null handler would
        /// throw at its Value.
        /// </summary>
        public void Parse(tcgData.GuildPveConfig config)
        {
            ID.Value = config.ID;
            Need1.Value = config.Need1;
            NeedNum1.Value = config.NeedNum1;
            BossHp.Value = config.BossHp;
            Reward1.Value = config.Reward1;
            RewardNum1.Value = config.RewardNum1;
            Reward2.Value = config.Reward2;
            RewardNum2.Value = config.RewardNum2;
            Reward3.Value = config.Reward3;
            RewardNum3.Value = config.RewardNum3;
        }
    }
}
