using System;
using System.Collections.Generic;

/// <summary>
/// 功能解锁：功能解锁表（FunctionUnlockConfig）里列出的功能，在新手战斗引导全部完成前保持锁定。
/// A function missing from the table is never locked.
/// </summary>
public static class UnlockManager
{
    /// <summary>
    /// Values are the function IDs of the unlock table.
    /// </summary>
    public enum UnlockType
    {
        Arena = 1,          // 竞技场
        GAL = 2,            // 后宫
        TreasureChest = 3,  // 宝箱
    }

    /// <summary>
    /// True while the function is still locked.
    /// </summary>
    public static bool CheckLock(UnlockType type)
    {
        tcgData.FunctionUnlockConfig config = StaticData.ms_unlockList.Find(item => item.ID == (int)type);
        if (config == null)
            return false;
        return !Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true);
    }
}
