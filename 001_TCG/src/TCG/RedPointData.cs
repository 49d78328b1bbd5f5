namespace TCG
{
    /// <summary>
    /// One red point (badge): its kind, the number shown on it and whether it shows (1) or not (0).
    /// </summary>
    public class RedPointData : DataContainer
    {
        /// <summary>
        /// Badge kinds; TemplateRedPoint names the one it shows by this number. RedPointModule keeps
        /// the badge of value n at index n of its list (0 is no badge).
        /// </summary>
        public enum Type
        {
            None = 0,
            QuickBar_City = 1,              // 主城
            QuickBar_Pve = 2,               // 副本
            QuickBar_Pvp = 3,               // 对战
            QuickBar_Guild = 4,             // 公会
            QuickBar_Shop = 6,              // 商店
            City_Gal = 7,                   // 女神
            City_GiftReward = 8,            // 礼包
            City_Mail = 9,                  // 邮件
            City_Quest = 10,                // 任务
            Mail = 11,                      // 邮件
            Mail_UnreadMail = 12,           // 未读邮件
            Mail_VitalityMail = 13,         // 体力邮件
            Quest_Main = 14,                // 主线任务
            Quest_Daily = 15,               // 每日任务
            Shop_OneDraw = 16,              // 免费单抽
            Shop_TenDraw = 17,              // 免费十连
            DailyWelfare_MonthSing = 18,    // 月签到
            DailyWelfare_Help = 19,         // 每日福利
            GiftReward_Level = 20,          // 等级礼包
            Activity_ReceiveProfit = 21,    // 活动奖励
        }

        public NumDataHandler<int> type;
        public NumDataHandler<int> num;
        public NumDataHandler<int> showStatus;

        public RedPointData()
        {
        }

        public RedPointData(Type eType, int nNum, int nShowStatus)
        {
            type.Value = (int)eType;
            num.Value = nNum;
            showStatus.Value = nShowStatus;
        }
    }
}
