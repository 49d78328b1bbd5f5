/*
 * Holds one row of the seven-day deposit reward table: Parse copies every field from
 * tcgData.SevenDepositConfig, and AllRewards turns the five reward id/count slot pairs into a
 * dictionary.
 */
using System.Collections.Generic;

public class SevenDepositInfo
{
    public	int   ID { get; set; }
    public	int   Day { get; set; }                    // 第几天可以领取
    public	int   Num { get; set; }
    public	int   Reward1 { get; set; }
    public	int   RewardNum1 { get; set; }
    public	int   Reward2 { get; set; }
    public	int   RewardNum2 { get; set; }
    public	int   Reward3 { get; set; }
    public	int   RewardNum3 { get; set; }
    public	int   Reward4 { get; set; }
    public	int   RewardNum4 { get; set; }
    public	int   Reward5 { get; set; }
    public	int   RewardNum5 { get; set; }
    public	void Parse (tcgData.SevenDepositConfig data)
	{
		ID = data.ID;
		Day = data.Day;
		Num = data.Num;
		Reward1 = data.Reward1;
		RewardNum1 = data.RewardNum1;
		Reward2 = data.Reward2;
		RewardNum2 = data.RewardNum2;
		Reward3 = data.Reward3;
		RewardNum3 = data.RewardNum3;
		Reward4 = data.Reward4;
		RewardNum4 = data.RewardNum4;
		Reward5 = data.Reward5;
		RewardNum5 = data.RewardNum5;
	}

    public Dictionary<int, int> AllRewards
    {
        get
        {
            // Built anew on each read. Slots are written in order, keyed by reward id, so a
            // repeated id keeps the later count: Reward1 = Reward3 = 7 with counts 2 and 5 gives
            // {7: 5}. Empty slots with id 0 likewise share one key.
            var dic = new Dictionary<int, int>();
            dic[Reward1] = RewardNum1;
            dic[Reward2] = RewardNum2;
            dic[Reward3] = RewardNum3;
            dic[Reward4] = RewardNum4;
            dic[Reward5] = RewardNum5;
            return dic;
        }
    }
};
