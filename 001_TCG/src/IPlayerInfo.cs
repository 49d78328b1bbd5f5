/*
 * Describes another player: id, name, friendship, level, status, vote data, a settable icon and a
 * Detail record, with canVoteChanged carrying a bool.
 */
using System;

public interface IPlayerInfo
{
	event Action<bool> canVoteChanged;
    
    int uid { get; }

    string displayName { get; }

    // 玩家好友度
    int friendShip { get; }

    // 玩家等级
    int lv { get; }

    // 玩家状态
    int status { get; }

    #region 和玩家相关的玩家详细信息
    bool showVote { get; }
    int vote { get; }
    int lastTime { get; }

    IPlayerDetail Detail { get; }

	void SetVoted();
	bool canVote { get; set; }
	#endregion

	int icon { get; set; }

	PlayerDetailLayoutState layoutState { get; }
}
