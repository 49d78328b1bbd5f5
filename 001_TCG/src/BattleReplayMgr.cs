/*
 * Builds battle replay entries from JSON arrays and stores them in two sorted dictionaries keyed
 * by record index. ParseReplayList clears both dictionaries and fills the FVF one; later
 * AddReplayList calls with the default argument add to the other. For each entry it reads player,
 * hero, score and stair fields, collects equipment IDs into sets and counts repeated card IDs,
 * sorting the cards by cost from the static card config. GetBattleReplayList returns nothing until
 * some array has been parsed, then lists the FVF entries first, newest key first.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson;

public class BattleReplayMgr
{
    // 战报的一个条目
	public class BattleReplayInfo
	{
		public HashSet<int> equipList1;
		public HashSet<int> equipList2;
        public List<CardIdAndNum> cardList1;
        public List<CardIdAndNum> cardList2;


		public BattleReplayInfo() {
			equipList1 = new HashSet<int>();
			equipList2 = new HashSet<int>();
			cardList1 = new List<CardIdAndNum>();
			cardList2 = new List<CardIdAndNum>();
		}
        /// <summary>
        /// 战报唯一标识符
        /// </summary>
        public string recordIndex { set; get; }
        /// <summary>
        /// 战报名称
        /// </summary>
        public string recordName { set; get; }
        /// <summary>
        /// 观看人数
        /// </summary>
        public int watchCount { set; get; }
        /// <summary>
        /// 本回合先出牌的玩家名
        /// </summary>
        public string name1 { set; get; }
        /// <summary>
        /// 本回合后出牌的玩家名
        /// </summary>
        public string name2 { set; get; }
        /// <summary>
        /// Hero, stair and score of the first and second player; a stair is read only when the
        /// matching score is 0 or less, otherwise it is stored as 0.
        /// </summary>
        public string heroId1 { set; get; }
        public string heroId2 { set; get; }
        public int stair1 { set; get; }
        public int stair2 { set; get; }
        public int score1 { set; get; }
        public int score2 { set; get; }
        public string description { set; get; }
        /// <summary>
        /// True for entries added with needInsertEnd false, which are the ones placed in
        /// FvfBattleReplayList.
        /// </summary>
        public bool isFvf { set; get; }
	}
    /// <summary>
    /// 卡牌的ID和数量
    /// </summary>
	public class CardIdAndNum
	{
		/// <summary>
		/// Card ID kept as text; CardComparer parses it as an int to look up the card config.
		/// </summary>
		public string ID;
		public int num;
		public CardIdAndNum(string ID, int num) {
			this.ID = ID;
			this.num = num;
		}
	}
    /// <summary>
    /// “我要挑战”的战报信息
    /// </summary>
	private SortedDictionary<int, BattleReplayInfo> BattleReplayList;
    /// <summary>
    /// “我被挑战”的战报信息
    /// </summary>
	private SortedDictionary<int, BattleReplayInfo> FvfBattleReplayList;
	public BattleReplayMgr() {
		BattleReplayList = new SortedDictionary<int, BattleReplayInfo>();
		FvfBattleReplayList = new SortedDictionary<int, BattleReplayInfo>();
	}

	/// <summary>
	/// Set only after an array has been parsed; a non-array input leaves it unchanged.
	/// </summary>
	private bool hasListInitialized = false;			// 列表是否初始化完毕
	public bool HasListInitialized 
	{ 
		get { return hasListInitialized; }
		set { hasListInitialized = value; }
	}

    /// <summary>
    /// 创建战报列表
    /// </summary>
    /// <params name="jsonData">接收到的数据</params>
	public void ParseReplayList(JsonData jsonData) {
		BattleReplayList.Clear();
		FvfBattleReplayList.Clear();
		AddReplayList(jsonData, false);
	}
    /// <summary>
    /// 添加战报
    /// </summary>
    /// <params name="jsonData">接收到的数据</params>
    /// <params name="needInsertEnd">是否追加到尾部</params>
	public void AddReplayList(JsonData jsonData, bool needInsertEnd = true) {
		// A non-array input returns before any entry is added or the initialized flag is set.
		if (!jsonData.IsArray)
			return;
			

		for (int i = 0; i < jsonData.Count; i++) {
			BattleReplayInfo info = new BattleReplayInfo();
			info.recordIndex = jsonData[i]["recordIndex"].ToString();
			info.recordName = jsonData[i]["recordName"].ToString();
			info.watchCount = int.Parse(jsonData[i]["watchCount"].ToString());
			info.name1 = jsonData[i]["name1"].ToString();
			info.name2 = jsonData[i]["name2"].ToString();
			info.heroId1 = jsonData[i]["heroId1"].ToString();
			info.heroId2 = jsonData[i]["heroId2"].ToString();
            info.score1 = int.Parse(jsonData[i]["score1"].ToString());
            info.score2 = int.Parse(jsonData[i]["score2"].ToString());
			// A positive score forces the stair to 0, and the stair field is then not read.
			info.stair1 = info.score1 > 0 ? 0 : int.Parse(jsonData[i]["stair1"].ToString());
            info.stair2 = info.score2 > 0 ? 0 : int.Parse(jsonData[i]["stair2"].ToString());
            info.isFvf = !needInsertEnd;
            // The description is optional and becomes an empty string when the key is missing.
            info.description = ((System.Collections.IDictionary)jsonData[i]).Contains("description") ? jsonData[i]["description"].ToString(): string.Empty;


			string strData1 = jsonData[i]["equipList1"].ToJson();
			// Drops the first two and last two characters of the JSON text, then splits the rest
			// on commas; empty pieces are skipped, and the set removes repeated IDs.
			strData1 = strData1.Substring(2, strData1.Length - 4);
			string[] strArray = strData1.Split(',');
			for (int j = 0; j < strArray.Length; j ++) {
				if (!string.IsNullOrEmpty(strArray[j])) info.equipList1.Add(int.Parse(strArray[j]));
			}
			strData1 = jsonData[i]["equipList2"].ToJson();
			strData1 = strData1.Substring(2, strData1.Length - 4);
			strArray = strData1.Split(',');
			for (int j = 0; j < strArray.Length; j ++) {
				if (!string.IsNullOrEmpty(strArray[j])) info.equipList2.Add(int.Parse(strArray[j]));
			}
			string strData2 = jsonData[i]["cardList1"].ToJson();
			strData2 = strData2.Substring(2, strData2.Length - 4);
			string[] _cardStrArray = strData2.Split(',');
			// Counts repeats: pieces "5", "5", "9" give (5, 2) and (9, 1).
			for (int j = 0; j < _cardStrArray.Length; j ++) {
				if (string.IsNullOrEmpty(_cardStrArray[j])) continue;
				int curIndex = info.cardList1.FindIndex(pair => pair.ID == _cardStrArray[j]);
				if( curIndex == -1 ) {
					info.cardList1.Add(new CardIdAndNum(_cardStrArray[j], 1));
				}
				else {
					info.cardList1[curIndex].num += 1;
				}
			}
			// List.Sort is unstable, so cards of equal cost may appear in any order.
			info.cardList1.Sort(new CardComparer());
			strData2 = jsonData[i]["cardList2"].ToJson();
			strData2 = strData2.Substring(2, strData2.Length - 4);
			_cardStrArray = strData2.Split(',');
			for (int j = 0; j < _cardStrArray.Length; j ++) {
				if (string.IsNullOrEmpty(_cardStrArray[j])) continue;
				int curIndex = info.cardList2.FindIndex(pair => pair.ID == _cardStrArray[j]);
				if( curIndex == -1 ) {
					info.cardList2.Add(new CardIdAndNum(_cardStrArray[j], 1));
				}
				else {
					info.cardList2[curIndex].num += 1;
				}
			}
			info.cardList2.Sort(new CardComparer());

            int insertKeyAt = 0;
            // Both branches use the same key; an existing key is overwritten, so a repeated record
            // index keeps only the last entry.
            if (needInsertEnd)
            {
                insertKeyAt = int.Parse(jsonData[i]["recordIndex"].ToJson());
                BattleReplayList[insertKeyAt] = info;
            }
            else
            {
                insertKeyAt = int.Parse(jsonData[i]["recordIndex"].ToJson());
                FvfBattleReplayList[insertKeyAt] = info;
            }
		}
		hasListInitialized = true;
	}

	public bool GetBattleReplayList(out IEnumerable<KeyValuePair<int, BattleReplayInfo>> list)
	{
		if (hasListInitialized)
		{
			// Union is evaluated lazily and drops pairs equal in both key and entry reference; the
			// sequence reflects the dictionaries when it is enumerated.
			list = (from pair in FvfBattleReplayList orderby pair.Key descending select pair).Union(from pair in BattleReplayList orderby pair.Key descending select pair);
		}
		else
		{
			list = null;
		}

		return hasListInitialized;
	}
	
	private class CardComparer : IComparer<CardIdAndNum>
	{
		/// <summary>
		/// Orders by ascending card cost and returns 0 for equal costs; every ID must exist in the
		/// static card config.
		/// </summary>
		public int Compare(CardIdAndNum x, CardIdAndNum y) {
			int result = 0;
			if( StaticData.ms_cardConfigDic[int.Parse(x.ID)].nCost > StaticData.ms_cardConfigDic[int.Parse(y.ID)].nCost )
				result = 1;
			else if( StaticData.ms_cardConfigDic[int.Parse(x.ID)].nCost < StaticData.ms_cardConfigDic[int.Parse(y.ID)].nCost )
				result = -1;
			return result;
		}
	}
}
