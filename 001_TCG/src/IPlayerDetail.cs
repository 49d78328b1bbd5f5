/*
 * Holds a player's extended record: best win record, hero ids, tower stair, star, score and guild
 * name. Either Parse overload fills it, and OnChanged passes the changed detail to listeners.
 */
using System.Collections.Generic;
using tcgNetwork;

public interface IPlayerDetail
{
    event System.Action<IPlayerDetail> OnChanged;

    bool isDetailInited { get; }

    // 最高胜利纪录
    int bestWin { get; }

    // 英雄列表
    List<int> heroIdList { get; }

    // 玩家爬塔层级
    int stair { get; }
    
    // 玩家爬塔星级
    int star { get; }

    // 玩家爬塔分数
    int stairScore { get; }

    // 玩家公会名
    string strGuildName { get; }

    void Parse(IProto info);

    // 使用外部传入的stair和stairscore解析
    void Parse(int nStair, int nStairScore);
}
