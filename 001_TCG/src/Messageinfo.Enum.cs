/// <summary>
/// Message table ids of the player detail window, the card replace window and the shared deck cell.
/// </summary>
public enum Messageinfo
{
    FRIEND_VIEW_TITLE = 2201,                           // 玩家信息
    FRIEND_VIEW_DELETE = 2202,                          // 删除好友
    DELETE_FRIEND = 2203,                               // 确定删除好友?
    GUILD_DELETE_PERSON = 2204,                         // 踢出公会
    GUILD_DELETE_PERSON_MSG = 2205,                     // 确定将{0}踢出公会?
    GUILD_TRANSFER_PRESIDENT = 2206,                    // 转让会长
    GUILD_TRANS_PRESIDENT = 2207,                       // 确定将会长转让给{0}?
    GUILD_UP = 2208,                                    // 升职
    GUILD_DOWN = 2209,                                  // 降职
    TEMPLATE_FRIENDVIEW_ADDFRIENDBUTTON_LABEL = 2210,   // 加为好友
    TEMPLATE_FRIENDVIEW_LEVELDOWNBUTTON_LABEL = 2211,   // 降职
    TEMPLATE_FRIENDVIEW_LEVELUPBUTTON_LABEL = 2212,     // 升职
    BATTLE_ATTHERO_LEVEL = 2213,                        // 等级{0}
    FRIEND_GUILD_VIEW_Text = 2214,                      // 公会
    NO_HERO = 2215,                                     // 无
    TEAM_EXP = 2216,                                    // 经验
    CARDREPLACE_TILE = 2217,                            // 卡牌替换
    CARDREPLACE_MESSAGE = 2218,                         // 以下卡牌未拥有,可替换为
    CARDREPLACE_REPLACE = 2219,                         // 替换
    CARDREPLACE_ALLREPLACE = 2220,                      // 一键替换
    Name = 2221,                                        // {0}的卡组
    COLLECTION = 2222,                                  // 收藏{0}
}
