/// <summary>
/// Kind of a quest row in the quest list.
/// </summary>
public enum eQuestType
{
    DailyTask = 0,          // 每日任务
    NormalTask = 1,         // 主线任务
    MoreNormalTask = 2,     // 更多主线任务
    NormalOnlyTask = 3,     // 仅主线任务
    DailyCompleted = 4,     // 每日已完成
    NormalCompleted = 5,    // 主线已完成
}
