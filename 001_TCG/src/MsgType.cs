/// <summary>
/// Kind of a guild chat entry (rtype of GuildInteractiveInfo): 3 is a challenge post, 5 the notice
/// that an application was approved.
/// </summary>
public enum MsgType
{
    MessageTypeText = 1,            // 文字
    MessageTypeLike = 2,            // 点赞
    MessageTypeCompetition = 3,     // 在线竞技
    MessageTypeCompResult = 4,      // 竞技结果
    MessageTypeApply = 5,           // 申请入公会成功
}
