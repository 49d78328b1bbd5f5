/*
 * One level reward: the level it needs, its items, and whether it was retrieved or can be
 * retrieved now. CheckAwardable recomputes CanRetrive and allows only rewards at the lowest
 * awardable level.
 */
using System.Collections.Generic;
using tcgData;

namespace TCG
{
    public class LevelRewardModule: DataContainer
    {
        public NumDataHandler<bool> HasRetrive;
        public NumDataHandler<bool> CanRetrive;
        public int Level;
        public Dictionary<int,int> Rewards;

        public LevelRewardModule()
        {
            HasRetrive.Value = false;
            CanRetrive.Value = false;
        }

        public void CheckAwardable()
        {
            // Depends on every other entry's HasRetrive, so call it after retrieval flags are
            // updated.
            CanRetrive.Value = IsMiniCollectableLevelReward;
        }

        public bool Awardable
        {
            get { return !HasRetrive.Value && (Globals.Instance.m_userData.m_nLv >= Level); }
        }

        private bool IsMiniCollectableLevelReward
        {
            get
            {
                var min = Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule.MiniLevelReward;
                return min != null && min.Level == this.Level;
            }
        }

        public void Parse(LvRewardConfig config)
        {
            Level = config.Lv;
            // Item slots with ID 0 are skipped, and a repeated item ID keeps the later count.
            Rewards = new Dictionary<int, int>();
            if (config.ItemId1 != 0)
            {
                Rewards[config.ItemId1] = config.ItemNum1;
            }
            if (config.ItemId2 != 0)
            {
                Rewards[config.ItemId2] = config.ItemNum2;
            }
            if (config.ItemId3 != 0)
            {
                Rewards[config.ItemId3] = config.ItemNum3;
            }
            if (config.ItemId4 != 0)
            {
                Rewards[config.ItemId4] = config.ItemNum4;
            }
        }
    }

   
}
