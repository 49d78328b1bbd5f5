using System.Collections.Generic;
using UniRx;

namespace TCG
{
    /// <summary>
    /// A shop offer that unlocks a PvE stage, paid with gold or diamonds, and the cards the stage
    /// gives.
    /// </summary>
    public interface IStageUnlockable
    {
        int StageID { get; }
        string StageName { get; }
        string StageIcon { get; }
        string StageTips { get; }
        IReactiveCommand<bool> ConsumeGold { get; }
        IReactiveCommand<bool> ConsumeDiamon { get; }
        List<int> rewardId { get; }
    }
}
