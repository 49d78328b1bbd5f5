/*
 * Holds one row of the guild boss table as data handlers: Parse copies a GuildBossIdConfig row
 * into them, and callers then read each handler's Value.
 */
namespace TCG
{
    /// <summary>
    /// One guild boss of the guild boss table: its life, picture, text and the rewards for it.
    /// </summary>
    public class GuildBossInfoData : DataContainer
    {
        public NumDataHandler<int> BossId;
        public NumDataHandler<int> BossHp;
        public StrDataHandler BossContext;
        public StrDataHandler BossIdPIC;
        public NumDataHandler<int> BossReward1;
        public NumDataHandler<int> RewardNum1;
        public NumDataHandler<int> BossReward2;
        public NumDataHandler<int> RewardNum2;
        public NumDataHandler<int> BossReward3;
        public NumDataHandler<int> RewardNum3;

        /// <summary>
        /// Copies every field of the config row into the handler of the same name, with no checks
        /// or conversion, so zero ids and empty strings are stored as given; every handler must
        /// already exist, since a null one would throw at its Value.
        /// </summary>
        public void Parse(tcgData.GuildBossIdConfig config)
        {
            BossId.Value = config.BossId;
            BossHp.Value = config.BossHp;
            BossContext.Value = config.BossContext;
            BossIdPIC.Value = config.BossIdPIC;
            BossReward1.Value = config.BossReward1;
            RewardNum1.Value = config.RewardNum1;
            BossReward2.Value = config.BossReward2;
            RewardNum2.Value = config.RewardNum2;
            BossReward3.Value = config.BossReward3;
            RewardNum3.Value = config.RewardNum3;
        }
    }
}
