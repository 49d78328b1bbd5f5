/// <summary>
/// Message table ids of the mail screens, passed straight where a message id is taken. They stand
/// apart from 2101-2113, which the event rows' buttons and progress texts use.
/// </summary>
public static class MessageNumber
{
    public const int UI_DEFINE_MAIL_TITLE = 3510;           // 标题
    public const int UI_DEFINE_MAIL_SEND_CTT = 3511;        // 内容
    public const int UI_DEFINE_MAIL_SEND_PER = 3512;        // 收件人
    public const int UI_DEFINE_MAIL_WRITE_LINE = 3513;      // 正文
    public const int UI_DEFINE_MAIL_WRITE_TYPE = 3514;      // 写邮件
    public const int UI_DEFINE_MAIL_SEND = 3515;            // 发送
    public const int UI_DEFINE_MAIL_CHOOSE_PERSON = 3516;   // 选择好友
    public const int UI_DEFINE_MAIL_REPLY_PRE = 3517;       // 回复(
    public const int UI_DEFINE_MAIL_SEND_SUC = 3518;        // 发送成功
    public const int UI_DEFINE_MAIL_TYPE_SYS = 3519;        // 系统
    public const int UI_DEFINE_MAIL_TYPE_FRIEND = 3520;     // 好友
    public const int UI_DEFINE_AP_FROM = 3521;              // 体力来自
    public const int UI_DEFINE_ADD_AP_SUCCESS = 3522;       // 领取体力成功
    public const int UI_DEFINE_ADD_AP_FAIL = 3523;          // 领取体力失败
}
