/// <summary>
/// Identifiers for events passed between the game's systems.
/// </summary>
public class GameEvent
{
    /// <summary>
    /// Values are implicit and follow declaration order, starting after None = 0; inserting or
    /// reordering members shifts every later value, so add new entries at the end if the numbers
    /// are stored or sent anywhere.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Zero is the default for an unset field, so None stands for no event.
        /// </summary>
        None = 0,
        NETWORK_CONNECT_OK,//网络连接成功(loading页面)
        NETWORK_CONNECT_BATTLE_OK,//网络连接成功(对战中)
		NETWORK_LOGIN_END,
		NETWORK_INTO_BATTLE_ROOM_OK,// 进入战斗房间
        NETWORK_CONFIRM,//应答

        UI_SHOW_LOGIN, //显示输入登录名框
        UI_HIDE_INPUTNAME,//关闭输入登录名框
        UI_BATTLEMAINUI_SHOWATT, // 显示老的战斗界面的攻击图片
        UI_BATTLEMAINUI_SHOWSTARTARRCARD,
        UI_BATTLEMAINUI_CLOSESTARTARRCARD,
        UI_BATTLEMAINUI_SHOWSTARTBATTLE,
        UI_BATTLEMAINUI_REFRESHALLATT, //老的战斗界面 刷新统计的攻防
        UI_BATTLEMAINUI_SHOWROUND, // 显示回合
        UI_BATTLEMAINUI_SHOWALLICON, // 显示buff图标和退出按钮
        UI_BATTLEMAINUI_CLOSEALLICON, // 关闭buff图标和退出按钮
        UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE,
        UI_BATTLEMAINUI_UPDATE_MP, // 更新魔法力的显示
        UI_BATTLEMAINUI_ENDOVER, // 战斗结束
        UI_BATTLEMAINUI_POURTIME, // 抛出战斗倒计时
        UI_BATTLEMAINUI_BATSTART_PLAY_END, // 抛出播放阵营战斗开始动画结束事件
        UI_BATTLEMAINUI_BATSTART_HERO_END, // 抛出英雄行动动画结束事件
        UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN,//隐藏换卡按钮
        UI_BATTLEMAINUI_PLAY_ROUND_END,
        UI_BATTLEMAINUI_PLAY_ROUND_END2,
        UI_BATTLEMAINUI_SHOWSTRATEGY,
        UI_BATTLEMAINUI_PLAY_BATTLE_END,
        UI_BATTLEMAINUI_PLAY_VS,
        UI_BATTLEMAINUI_PLAY_VS_END,
        UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE,		// 更新手牌堆上卡牌的状态
        UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE,	// 更新选择时卡牌头顶的箭头状态
        UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE,		// 显示伤害效果
        UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE,		// 隐藏伤害效果
        UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE,		// 显示死亡效果
        UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM,		// 更新敌人卡牌数量
        UI_BATTLEMAINUI_BATTLE_END_REWARD,			// 战斗结算
        UI_BATTLEMAINUI_ADD_MAGIC_END,			// 显示替死效果的消失
        UI_BATTLEMAINUI_STOP_MATCHING,// 不匹配战斗
        UI_BATTLEMAINUI_BATTLE_SAY,
        UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN,			// 改变回退按钮的状态

        UI_ARRAYCARDUI_COMPLETED_CARD_GROUP, // 卡组列表
        UI_ARRAYCARDUI_OWN_CARD, // 拥有卡牌列表
        UI_EQUIP_SKILL, // 装备技能
        UI_REFRESH_TITLE, // 刷新头上的标题栏（名字、等级、经验）

        UI_BATTLEMAINUI_REFRESH_CARD,// 更新牌数量 

        UI_PVE_REFRESH_COUNT, // PVE界面次数的更新
        UI_PVE_REFESH_SWEEPREWARD, // 显示扫荡得来的奖励

        UI_ARRAYCARDUI_EQUIP_RECIPE,	// 装备卡谱
        UI_ARRAYCARD_REFRSH_EQUIP, // 更新卡组中英雄的装备
        UI_DRAWCARD_GET_REWARD, // 招募系统，显示抽到的卡牌
        UI_DRAWCARD_GET_COOLDOWN_TIME,//获取CD时间

		UI_SHOW_WAITING_UI,		//	显示等待的界面

		UI_ARENA_REFRESH_STATUS, // 竞技场刷新状态
        UI_ARENA_REFRESH_CARD_GROUP, // 竞技场对手卡组
        UI_DRAWCARD_REFRESH_STATUS, // 招募界面的状态
        UI_QUEST_REFRESHED_MAIN,  // 主线任务
        UI_QUEST_REFRESHED_DAILY, // 日常任务
        UI_QUEST_REFRESHED_CHALLANE, // 挑战任务
        UI_FRIEND_REFRESH_CONTENT, // 刷新好友列表中的内容
        UI_FRIEND_REFRESH_STATUS, // 好友界面状态
        UI_REFRESH_NOTICEFY, // 刷新公告
        UI_REFRESH_CHAT_LIST, // 聊天信息
        UI_REFRESH_BUY_ELITECOUNT, // 刷新购买精英挑战的次数
        UI_Favor_REFRESHED, // 刷新支持界面

        UI_SHOW_HERO_TEXT, // 显示支持英雄的语言        
        UI_SHOW_ARENA_REWARD,//竞技场积分排行
        UI_SHOW_CONFIRM, // 显示confirm
		UI_HIDE_CONFIRM, // 关闭confirm

        UI_TEAM_REFRESH_SHOP,//刷新商店界面
        UI_TEAM_CLOSE_CHECK_UI,//关闭审核界面
		UI_SHOW_LEVEL_UP,// 抛出升级
        UI_SHOW_EXCHANGE_REWARD, //竞技场排行榜
        UI_SHOW_QUEST_PROGESS,//主线任务显示进度


        UI_MAINMENU_TOGGLE_STATE_CHANGE, // 底部图标的切换
        UI_SHOW_LIGHTPOINT, // 显示高亮
        UI_HIDE_LIGHTPOINT, // 隐藏高亮
        UI_REFRESH_HERO_REDPOINT,
        UI_REFRESH_EQUIP_REDPOINT,
        UI_REFRESH_HERO_EQUIP_ITEM,
        UI_REFRESH_RANK_STORE,//刷新硬币商城状态
        UI_Buy_Card_Bag, // 购买卡牌的
        UI_Get_Reward_Bag, // 获取奖励 
        UI_Refresh_Money, // 刷新

		UI_REFRESH_ITEM, // 刷新道具

        UI_CHAR_INFO_CHANGED, // 刷新角色等级 经验 血

        UI_CLOSE_DECKRECOMMEND, //关闭确认界面

        UI_UPDATE_CARDGROUPLIST,	// 卡组界面刷新
        UI_SHOW_CARDREPLACETIPS,	// 显示替换tips

        UI_UPDATE_MONTH_CARD_STATE, //刷新月卡状态
        UI_UPDATE_SHOP_LIST,        // 更新商店
        UI_SEVEN_DEPOSIT_CHANGED,   // 七星存储刷新
        UI_SEVEN_BAG_CHANGED,       // 七星背包刷新
        UI_RankAnimator_Start,         // 排行榜兑换动画
        UI_BATTLEMAINUI_HIDE_STARTBATTLE_BTN,// 隐藏战斗确认红钮
        UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN,// 显示战斗确认红钮
        BATTLE_START,//战斗开始
        BATTLE_START_EMBATTLE,//战斗开始,我方布阵
        BATTLE_PLAY_RECORD_EMBATTLE,//战斗开始,对方布阵
        BATTLE_PLAY_RECORD_HRBATTLE,//回放信道
        BATTLE_PLAY_RECORD_EVENT,//回放事件
        BATTLE_BAT_END,//战斗结束
        BATTLE_CARD_ON_POS_REFRESH,		//卡牌在战斗格子上一回合是否放卡及替换回合刷新
        BATTLE_SHOW_GRID,		// 显示可布阵的格子的颜色
        BATTLE_HIDE_GRID,		// 清除可布阵的格子
        BATTLE_EMBATTLE_RETURN, // 战斗格子布阵完成，可以随时返回至静止状态
        BATTLE_READY_EMBATTLE_CARD,//通知准备布阵的卡牌，用于统一在战斗中对需要布阵卡牌的显示
        BATTLE_READY_MOVE_CARD,//通知标记要移动的卡牌忽略map关联 解决动画中 monster死亡播放瞬间重复调用ref的问题
        BATTLE_READY_EMBATTLE_SEL_TARGET,// 通知准备选择布阵龙门格子，归类在龙门
        BATTLE_SHOW_CARDMOSTERDISPLAY,//通知创建展示卡牌（进出龙门）
        BATTLE_REPLACE_CARD_MOVEOUTOVER,//通知卡牌消失动画播放完成
        BATTLE_REPLACE_CARD_MOVEINOVER,//通知卡牌放置动画播放完成
        BATTLE_REQ_EMBATTLE_END, // 请求服务器布阵完毕
        BATTLE_PLAYER_ON_HURT,//角色按下
        BATTLE_GRID_SIDE_CHANGE,// 不同SIDE之间的格子要做光暗效果
        BATTLE_ALLOW_EMBATTLE,// 表示进入龙门布阵
        BATTLE_UPDATE_DARK,//更新变黑
        BATTLE_SHOW_HEROCARDDISPLAY,//通知创建展示卡牌（我方英雄）
        BATTLE_CARDMON_RESTORE_OVER,//卡牌复位动画播放结束
        BATTLE_UPDATE_HANDSCARD_STATE,		// 更新手牌
        BATTLE_ENEMY_CHANGE_CARD,//敌人布阵完成，准备开始战斗动画阶段
        BATTLE_ROLL_BACK,  // 收到服务器交换回合的响应解锁其他操作
        BATTLE_RECONNECT,  // 超时重连完成
        BATTLE_EVENT_OPEN_SKILLCARD,
        BATTLE_EVENT_OPEN_CARD_OVER,
        BATTLE_EVENT_SMALL_EVENT_OVER,
        BATTLE_EVENT_MONSTER_DEAD_OVER,
        BATTLE_EVENT_MONSTER_RELIVE_OVER,
        BATTLE_EVENT_CARD_TRACK_PLAY_OVER,
        BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER,
        BATTLE_EVENT_CARD_GAIN_RETURN_OVER,
        BATTLE_EVENT_CARD_RETURN_STORE_OVER,
        BATTLE_EVENT_BOSS_TALK,//触发boss对话
        BATTLE_EVENT_BOSS_TALK_OVER,//boss对话结束

        BATTLE_EVENT_CHECK_CARDCOST_CHANGE,//有牌本抽在杂对话
        BATTLE_EFFECT_PROCESS_END,//一个动作已经处理完，可以开始后续处理

        /// <summary>
        /// Marker for events belonging to the dataEye SDK integration.
        /// </summary>
        DATAEYE_SDK, // dataEye
        GAME_LOCALNOTIFICATION,//桌面推送

        /// <summary>
        /// The TEACH_ entries drive the tutorial guides for battle and the main menu.
        /// </summary>
        TEACH_UPDATE_BATTLE_STATE_DATA,//根据数据刷新战斗引导状态
        TEACH_UPDATE_MAIN_STATE_DATA,//根据数据刷新主界面引导
        TEACH_CHANGE_SOME_DISPLAY,//战斗引导，改变显示
        TEACH_CARDGROUP_GOTO_PAGE_BYID,//强跳转至指定卡组页
        TEACH_CHANGE_PVP_STATUS,//强制改变训练师状态
        SOUND_FADING,  // 声音淡出

        /// <summary>
        /// RECORD_START and RECORD_START2 are separate values and each needs its own listener.
        /// </summary>
        RECORD_START,  // 回顾战斗开始
        RECORD_START2,  // 回顾战斗开始

        RECORD_PLAYOVER,//回顾战斗播放结束

        CHANGE_CARD,  //更换卡牌tips
        RECORD_HIDE_PLAYER_HEAD, // 现实战斗记录头像

        BATTLE_START_ENEMY_EMBATTLE,// 布阵

        RECORD_DELETE_HANDCARD, // 回放删除战斗中的手牌
        CHEST_IS_TIMEOUT,  // 宝箱超时

        SWITCH_SPECIAL_TAB_PAGE,  // 转到精英章节卡组页
        SHOW_LIMIT_CHEST_TIP,  // 限时宝箱领取超时提示
        SELECTED_ICON_VALUE, // 公会图标被选择
        SHOW_SPACIAL_CHAPTER_INFO,  //显示精英章节信息
        UPDATE_MEMBER_INFO, // 刷新成员列表

        CHANGE_GUILD_ICON, // 更换公会图标
        MAINUI_PVE_STAGE_REDPOINT_UPDATE, 	// 主界面战斗选择模式的界面的红点刷新
        LAYOUT_BATTLE_PVE_REDPOINT_UPDATE, 	// PVE界面里面Tab的红点刷新
        REPOSITION_EQUIP_GRID, // 刷新装备界面格子LayoutPosition
        BATTLE_PVE_TAB, // 转到普通章节卡组页

        //播放动画事件
        STAIR_IN_BATTLE,	//进入副本2

        TRIGGER_ANIMATION_EVENT,	// 触发动画
        SHOW_STAIR_EFFECT,          // 进入首杀红点
        SHOW_START_BATTLE_EFFECT,   // 显示战斗开始
        REFRESH_SHOP_LIST,          // 商店
        REFRESH_PLAYER_ICON,
    };

}
