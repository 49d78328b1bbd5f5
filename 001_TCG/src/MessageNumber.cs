/// <summary>
/// Message table ids of the mail screens, passed straight where a message id is taken.
/// </summary>
public static class MessageNumber
{
    public const int UI_DEFINE_MAIL_TITLE = 2101;           // 标题
    public const int UI_DEFINE_MAIL_SEND_CTT = 2102;        // 内容
    public const int UI_DEFINE_MAIL_SEND_PER = 2103;        // 收件人
    public const int UI_DEFINE_MAIL_WRITE_LINE = 2104;      // 正文
    public const int UI_DEFINE_MAIL_WRITE_TYPE = 2105;      // 写邮件
    public const int UI_DEFINE_MAIL_SEND = 2106;            // 发送
    public const int UI_DEFINE_MAIL_CHOOSE_PERSON = 2107;   // 选择好友
    public const int UI_DEFINE_MAIL_REPLY_PRE = 2108;       // 回复(
    public const int UI_DEFINE_MAIL_SEND_SUC = 2109;        // 发送成功
    public const int UI_DEFINE_MAIL_TYPE_SYS = 2110;        // 系统
    public const int UI_DEFINE_MAIL_TYPE_FRIEND = 2111;     // 好友
    public const int UI_DEFINE_AP_FROM = 2112;              // 体力来自
    public const int UI_DEFINE_ADD_AP_SUCCESS = 2113;       // 领取体力成功
    public const int UI_DEFINE_ADD_AP_FAIL = 2114;          // 领取体力失败
}
