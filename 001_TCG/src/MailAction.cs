/// <summary>
/// Action code of the mail request (C2S_MailInfo.action), sent as a number.
/// </summary>
public enum MailAction
{
    Send = 1,           // 发送
    Delete = 2,         // 删除
    MarkAsRead = 3,     // 标记已读
    Attach = 4,         // 领取附件
    AttachAll = 5,      // 全部领取
    Attach_AP = 6,      // 领取体力
}
