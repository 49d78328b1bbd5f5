/*
 * Runs the guild soul-trade dialog. The player picks one of six soul fragment kinds to give, a
 * different kind to receive, and a multiple, then sends the trade request to the server.
 * TradeSelectionModule holds the shared state: the sell id, the obtain id, the multiple index, the
 * button-to-id maps and the allowed multiples. Views are bound to its fields with RespondData, so
 * a change redraws the sprites, highlight borders, counts and buttons. InitTrade must build the
 * multiple list and register the buttons before DefaultSelected runs, because that method finds
 * the first affordable soul through the same maps. Every amount is soulTotal times the chosen
 * multiple.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TCG;
using UnityEngine;
using System.Linq;

public class TemplateGuildTrade : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildTrade";

	private const int SOUL_ITEMTYPE_COUNT = 6;		// 灵魂碎片种类(固定值)

	[InjectData] PlayerGuildModule playerGuild;
	TradeSelectionModule	selectMdl;
	readonly Dictionary<string,int>	CardSoulType;			// 卡牌所属的灵魂碎片

    public TemplateGuildTrade() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
		selectMdl = new TradeSelectionModule();
		// The value order of this map is the order in which InitSoulList assigns ids to buttons
		// and DefaultSelected scans them. The values are the item ids passed to getItemNum and
		// ms_itemInfoDic.
		CardSoulType = new Dictionary<string,int>(SOUL_ITEMTYPE_COUNT){
			{"LIGHT", 710011},
			{"WATER", 710012},
			{"FIRE", 710013},
			{"FOREST", 710014},
			{"DARK", 710015},
			{"RAINBOW", 710016}
		};
    }

    // virtual functions
    protected override void OnSafeStart()
    {
        // Runs as a coroutine so that DefaultSelected can run after a short delay.
        StartCoroutine(InitTrade());
    }

    IEnumerator InitTrade()
    {
        // set text
        MGUtility.GetCompt<UILabel>(gameObject, "Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(8100);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/SellWidget/Border/SellLabel").text = MessageManager.Instance.GetMessageInfo(8101);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ObtainWidget/Border/SellLabel").text = MessageManager.Instance.GetMessageInfo(8102);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConfirmButton/Label").text = MessageManager.Instance.GetMessageInfo(8103);
		MGUtility.GetCompt<UILabel>(gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(8104);
		MGUtility.GetCompt<UILabel>(gameObject, "Container/Label").text = MessageManager.Instance.GetMessageInfo(816);

        // respond button event
		RespondButtonClick("BlackBG", delegate(GameObject go) {
			Singleton<UIManager>.Instance.Popdown(gameObject);
		});

		// 交易确认按钮
		RespondButtonClick ("Container/ConfirmButton", delegate(GameObject go) {
			// Both sides must hold one of the six soul ids. A selection cleared to 0 by a multiple
			// change fails this check and shows confirm message 1077 instead of sending.
			if(!CardSoulType.ContainsValue(selectMdl.sellSoulId.Value) || !CardSoulType.ContainsValue(selectMdl.obtainSoulId.Value))
			{
				Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1077, null, null, 1);
				return;
			}
			// The dialog closes only when the callback reports error code 0. On any other code it
			// stays open.
			Singleton<NetSender>.Instance.C2S_GUILD_START_CHANGE_SOUL(selectMdl.sellSoulId.Value, selectMdl.obtainSoulId.Value, selectMdl.GetCurSelMultiple(), delegate(int err) {
				if (err == 0)
				{
					Singleton<UIManager>.Instance.Popdown(gameObject);
				}
			});
		});

		// 交易个数相关按钮
		RespondButtonClick("Container/AddButton", delegate(GameObject go) {
			selectMdl.AddCount();
		});

		RespondButtonClick("Container/SubButton", delegate(GameObject go) {
			selectMdl.SubCount();
		});

        // init
		InitSoulCountList("Container/CountWidget/List");
        InitSoulList("Container/SellWidget/List");
		InitSoulList("Container/ObtainWidget/List");

        // 数据响应
		RespondData<UISprite>("Container/SellWidget/Border/StoneImage",  selectMdl, selectMdl.sellSoulId.Name, DisplaySelectedSoul);
		RespondData<UISprite>("Container/ObtainWidget/Border/StoneImage",  selectMdl, selectMdl.obtainSoulId.Name, DisplaySelectedSoul);
		RespondData<Transform>("Container/SellWidget/SelectionBorder",  selectMdl, selectMdl.sellSoulId.Name, Highlight);
		RespondData<Transform>("Container/ObtainWidget/SelectionBorder",  selectMdl, selectMdl.obtainSoulId.Name, Highlight);
		RespondData(selectMdl, selectMdl.soulMultipleIndex.Name, delegate(ViewHandlerArgs<Component> go) {
			// Example: with soulTotal 10 and a multiple of 3, the count text shows 30.
			MGUtility.GetCompt<UILabel>(gameObject, "Container/CountWidget/CountText").text = (selectMdl.GetCurSelMultiple() * soulTotal).ToString();
			MGUtility.GetObj(gameObject, "Container/AddButton").SetActive(!selectMdl.IsMultipleMax());
			MGUtility.GetObj(gameObject, "Container/SubButton").SetActive(!selectMdl.IsMultipleMin());
			// 这里不主动变更兑换种类 因为需要满足卖出条件
			selectMdl.sellSoulId.Value = 0;
			selectMdl.obtainSoulId.Value = 0;
		});

		yield return new WaitForSeconds(0.2f);
		DefaultSelected();

		yield return null;
    }

	/// <summary>默认选项</summary>
	void DefaultSelected()
	{
		// 默认选择可能兑换的
		GameObject sellList = MGUtility.GetObj(gameObject, "Container/SellWidget/List");
		// Picks the first soul, in CardSoulType order, that the player owns at least soulTotal ×
		// multiple of. With soulTotal 10 and multiple 2, a stack of 20 qualifies and 19 does not.
		// If no soul qualifies, nothing is preselected.
		for(int i = 0; i < sellList.transform.childCount; ++i)
		{
			GameObject sellObj = sellList.transform.GetChild(i).gameObject;
			int soulId = CardSoulType.Values.ElementAt(i);
			if (soulId <= 0)
				continue;

			int curNum = Globals.Instance.m_Items.getItemNum(soulId);
			int needNum = soulTotal * selectMdl.GetCurSelMultiple();
			if (curNum >= needNum)
			{
				NumDataHandler<int> itemData = new NumDataHandler<int>();

				#region 卖出选项
				itemData.Value = soulId;
				var args = new ViewHandlerArgs<UIButton>() {target = sellObj.GetComponent<UIButton>(), dataMdl = selectMdl, updateData = itemData};
				// The handlers are called directly with the chosen id as the update data. This
				// greys and enables the sell button, moves the highlight and shows the stone image
				// for that id.
				SellSoulItemHandler(args);
				selectMdl.Select(sellObj, soulId);

				// 高亮显示
				GameObject highlight = MGUtility.GetObj(gameObject, "Container/SellWidget/SelectionBorder");
				highlight.SetActive(true);
				var highlightHandler = new ViewHandlerArgs<Transform>() {target = highlight.transform, dataMdl = selectMdl, updateData = itemData};
				Highlight(highlightHandler);

				// 显示选择的灵魂图片
				UISprite soulImg = MGUtility.GetCompt<UISprite>(gameObject, "Container/SellWidget/Border/StoneImage");
				var itemArgs = new ViewHandlerArgs<UISprite>() {target = soulImg, dataMdl = selectMdl, updateData = itemData};
				DisplaySelectedSoul(itemArgs);
				#endregion

				#region 兑换选项
				GameObject obtainList = MGUtility.GetObj(gameObject, "Container/ObtainWidget/List");
				for(int j = 0; j < obtainList.transform.childCount; ++j)
				{
					GameObject obtainxObj = obtainList.transform.GetChild(j).gameObject;

					args = new ViewHandlerArgs<UIButton>() {target = obtainxObj.GetComponent<UIButton>(), dataMdl = selectMdl, updateData = itemData};
					// Each obtain button is refreshed against the sold id, so the button for the
					// same soul is greyed and cannot be chosen as the target.
					ObtainSoulItemHandler(args);
				}
				#endregion

				break;
			}
		}
	}

	void InitSoulCountList(string listPath)
	{
		SoulCount soulCount = null;
		List<SoulCount>	tempCount = new List<SoulCount>();
		// 帮助阶级与兑换倍数的表
		foreach (var item in StaticData.ms_stairlistDic)
		{
			soulCount = tempCount.Find(delegate(SoulCount _sc) {
				return _sc.strStair == item.Value.StairRank;
			});

			if (soulCount == null)
			{
				soulCount = new SoulCount(item.Value.StairRank, item.Value.GuildChangeSoul);
				tempCount.Add(soulCount);
			}
		}

		// 对帮助阶级与兑换倍数的关系进行排序
		tempCount.Sort(delegate(SoulCount a, SoulCount b) {
			// Sorts in ascending order of multiple.
			return a.nMultiple - b.nMultiple;
		});

		// 为每一级兑换倍数插入表格显示的数据 若最大倍数长度为3-5即1-4 兑换倍数的种类为3-4种
		if (tempCount != null && tempCount.Count > 0)
			soulCount = tempCount[tempCount.Count - 1];
		// Fills gaps so that consecutive multiples differ by at most 1; inserted entries take the
		// higher neighbour's stair. Trace for [1,4]: the first step copies 4; then 3 and 2 are
		// inserted before it; then 1 is reached. The result is [1,2,3,4].
		for(int i = tempCount.Count-1; i >= 0; --i)
		{
			if(soulCount.nMultiple - tempCount[i].nMultiple <= 1)
			{
				// A copy is used so that the decrement below never changes an entry already in the
				// list.
				soulCount = new SoulCount(tempCount[i].strStair, tempCount[i].nMultiple);
			}
			else
			{
				soulCount.nMultiple--;
				// With the loop's --i, the next pass compares the same lower entry again, and
				// entries keep being inserted until the gap is at most 1.
				i++;
				SoulCount midSoulCount = new SoulCount(soulCount.strStair, soulCount.nMultiple);
				tempCount.Insert(i, midSoulCount);
			}
		}

		selectMdl.StairCountType.Clear();
		StairInfo info = null;
		// Only multiples up to the current user stair's GuildChangeSoul are offered. If that stair
		// is missing, the list stays empty and GetCurSelMultiple falls back to 1.
		StaticData.ms_stairlistDic.TryGetValue(Globals.Instance.m_userData.m_stair, out info);
		if(info != null)
		{
			foreach (var item in tempCount)
			{
				if(item.nMultiple <= info.GuildChangeSoul)
				{
					selectMdl.StairCountType.Add(item);
				}
			}
		}

		// 根据倍数数据显示透明或其他指示
		int maxmim = 0;		// 优先选择兑换最大的倍数
		if(info != null)
		{
			int maxSoulType = 0;
			foreach (var item in CardSoulType)
			{
				int numItem = Globals.Instance.m_Items.getItemNum(item.Value);
				if(numItem > maxSoulType)
					maxSoulType = numItem;
			}

			// Picks the highest index whose multiple the player's largest soul stack can pay for.
			// Example: with soulTotal 10, a largest stack of 25 and multiples [1,2,3], the result
			// is index 1 (multiple 2). Index 0 is the default when nothing better fits.
			for(int i = 0; i < selectMdl.StairCountType.Count; i++)
			{
				if(maxSoulType < soulTotal * selectMdl.StairCountType[i].nMultiple)
					continue;

				if(info.GuildChangeSoul < selectMdl.StairCountType[i].nMultiple)
					continue;

				if(maxmim >= i)
					continue;

				maxmim = i;
			}
		}

		// 根据数据要求选当前最大倍数
		selectMdl.soulMultipleIndex.Value = maxmim;
	}

	void InitSoulList(string listPath)
	{
		GameObject soulList = MGUtility.GetObj(gameObject, listPath);
		UIButton[] soulBtns = soulList.GetComponentsInChildren<UIButton>();
		List<int> soulIds = new List<int>(CardSoulType.Values);
		// The side is decided by whether the path contains "Sell".
		bool isForSell = listPath.Contains("Sell");
		// 注册灵魂按钮选项
		Dictionary<GameObject, int> soul2IDCache = isForSell ? selectMdl.sellObj2Id : selectMdl.obtainObj2Id;

		for(int i = 0; i < soulBtns.Length; ++i)
		{
			// The list must hold no more buttons than CardSoulType has values.
			int soulId = soulIds[i];
			GameObject item = soulBtns[i].gameObject;
			// Renaming each button to its id lets later lookups use "List/<id>" paths, both here
			// and in Highlight.
			item.name = soulId.ToString();
			// Dictionary.Add throws on a duplicate key, so each list may be initialized only once.
			soul2IDCache.Add(item, soulId);

			if (isForSell)
			{
				// Sell buttons redraw when the obtain choice or the multiple changes. The obtain
				// id arrives as the update data, so that soul is disabled on the sell side.
				RespondData<UIButton>(string.Format("{0}/{1}", listPath, item.name), selectMdl, selectMdl.obtainSoulId.Name, SellSoulItemHandler);
				RespondData<UIButton>( string.Format("{0}/{1}", listPath, item.name), selectMdl, selectMdl.soulMultipleIndex.Name , SellSoulItemHandler);
			}
			else
			{
				// Obtain buttons mirror the sell side: they redraw on sell choice or multiple
				// changes and disable the soul being sold.
				RespondData<UIButton>( string.Format("{0}/{1}", listPath, item.name), selectMdl, selectMdl.sellSoulId.Name, ObtainSoulItemHandler);
				RespondData<UIButton>( string.Format("{0}/{1}", listPath, item.name), selectMdl, selectMdl.soulMultipleIndex.Name , ObtainSoulItemHandler);
			}
		}
	}

	// 显示选择的灵魂图像
	void DisplaySelectedSoul(ViewHandlerArgs<UISprite> args)
	{
		ItemInfo info;
		// The sprite is hidden when the update value is null or has no item info, such as after a
		// selection is cleared.
		if (args.updateData.Value != null && StaticData.ms_itemInfoDic.TryGetValue((int)args.updateData.Value, out info))
		{
			args.target.spriteName = info.strIcon;
			args.target.gameObject.SetActive(true);
		}
		else
			args.target.gameObject.SetActive(false);
	}

	// 对选择灵魂类型高亮
	void Highlight(ViewHandlerArgs<Transform> args)
	{
		// An id of 0 or null hides the border and leaves its position unchanged.
		int soulId = args.updateData.Value == null ? 0 : (int)args.updateData.Value;
		args.target.gameObject.SetActive(soulId != 0);
		if(soulId == 0)
			return;

		// The border's parent name (SellWidget or ObtainWidget) locates the matching list and the
		// button renamed to this id in InitSoulList.
		string containerPath = string.Format("Container/{0}/List", args.target.parent.name);
		string itemPath = string.Format("Container/{0}/List/{1}", args.target.parent.name, soulId);
		Transform highlightContainer = MGUtility.GetCompt<Transform>(gameObject, containerPath);
		Transform highlightItem = MGUtility.GetCompt<Transform>(gameObject, itemPath);

		Vector3 hight = args.target.localPosition;
		// Only y moves. It is the item's local y plus the list's local y, which places the border
		// level with the chosen button.
		hight.y = highlightItem.localPosition.y;
		hight.y += highlightContainer.localPosition.y;
		args.target.localPosition = hight;
	}

	// 卖出灵魂按钮选项
	void SellSoulItemHandler(ViewHandlerArgs<UIButton> args)
	{
		UpdateSoulItemState(args, true);
	}

	// 兑换灵魂按钮选项
	void ObtainSoulItemHandler(ViewHandlerArgs<UIButton> args)
	{
		UpdateSoulItemState(args, false);
	}

	void UpdateSoulItemState(ViewHandlerArgs<UIButton> args, bool isForSell)
	{
		// Expects a button registered in InitSoulList; the indexer on the next line throws if the
		// id has no item info.
		int soulId = selectMdl.GetSoulId(args.target.gameObject);
		ItemInfo itemInfo = StaticData.ms_itemInfoDic[soulId];
		// A sell button shows the owned count. An obtain button shows the amount to be received,
		// soulTotal × multiple.
		int curNum = isForSell ? Globals.Instance.m_Items.getItemNum(soulId) : soulTotal * selectMdl.GetCurSelMultiple();
		UISprite soulImg = args.target.transform.Find("StoneImage").GetComponent<UISprite>();
		UILabel soulCount = args.target.transform.Find("StoneCount").GetComponent<UILabel>();

		// Example: with soulTotal 10 and multiple 3, a sell button with 25 owned is greyed. Any
		// button whose id equals the opposite side's choice is also disabled.
		bool isInteractiveAble = isForSell ? curNum >= soulTotal * selectMdl.GetCurSelMultiple() : true;
		if(args.updateData.Value != null)
			isInteractiveAble = isInteractiveAble && (soulId != (int)args.updateData.Value);
		if (soulImg == null)
		{
			Debug.LogError(args.target.name + " can't find soulImg!");
			return ;
		}
		soulImg.spriteName = itemInfo.strIcon;
		soulCount.text = curNum.ToString();
		soulImg.Gray = !isInteractiveAble;

		BoxCollider coll = args.target.GetComponent<BoxCollider>();
		if (coll != null)
			coll.enabled = isInteractiveAble;

		// A disabled button is greyed, its collider is turned off and its click handler is
		// removed.
		if (isInteractiveAble)
			UIEventListener.Get(args.target.gameObject).onClick += OnSoulButtonClick;
		else
			UIEventListener.Get(args.target.gameObject).onClick -= OnSoulButtonClick;
	}

	// PC方式选择灵魂
	void OnSoulButtonClick(GameObject soulObj)
	{
		// The clicked button's map decides whether its id becomes the sell choice or the obtain
		// choice.
		int soulId = selectMdl.GetSoulId(soulObj);
		selectMdl.Select(soulObj, soulId);
	}

	/// <summary>
	/// The unit soul amount per multiple, read from global config.
	/// </summary>
	int soulTotal	{ get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_MAX); } }

	/// <summary>
	/// Pairs a stair rank with the trade multiple it allows.
	/// </summary>
	class SoulCount
	{
		public string	strStair;
		public int		nMultiple;

		public SoulCount(string _stair, int _nMultiple)
		{
			strStair = _stair;
			nMultiple = _nMultiple;
		}
	}

	/// <summary>
	/// Observable trade state. Views bound to these NumDataHandler fields redraw when their values
	/// change.
	/// </summary>
	class TradeSelectionModule : DataContainer
	{
		[InjectData] public NumDataHandler<int>	sellSoulId;
		[InjectData] public NumDataHandler<int>	obtainSoulId;
		[InjectData] public NumDataHandler<int>	soulMultipleIndex;		// 灵魂倍数控制

		public Dictionary<GameObject, int> sellObj2Id = new Dictionary<GameObject, int>(SOUL_ITEMTYPE_COUNT);
		public Dictionary<GameObject, int> obtainObj2Id = new Dictionary<GameObject, int>(SOUL_ITEMTYPE_COUNT);
		public List<SoulCount>	StairCountType = new List<SoulCount>();

		public int GetSoulId( GameObject soulObj)
		{
			int soulId;
			// The sell map is checked first. A button in neither map gives 0.
			if (sellObj2Id.TryGetValue(soulObj, out soulId))
			{
				return soulId;
			}
			else if (obtainObj2Id.TryGetValue(soulObj, out soulId))
			{
				return soulId;
			}
			return 0;
		}

		public void Select(GameObject soulObj, int soulId)
		{
			if (sellObj2Id.ContainsKey(soulObj))
			{
				sellSoulId.Value = soulId;
			}
			else if (obtainObj2Id.ContainsKey(soulObj))
			{
				obtainSoulId.Value = soulId;
			}
		}

		public int GetCurSelMultiple()
		{
			// An index outside the list, including any index when the list is empty, counts as
			// multiple 1.
			if(soulMultipleIndex.Value < 0 || soulMultipleIndex.Value >= StairCountType.Count)
				return 1;

			return StairCountType[soulMultipleIndex.Value].nMultiple;
		}

		public void AddCount()
		{
			soulMultipleIndex.Value++;
			// Clamps to the last index, or to 0 when no multiples exist.
			if(soulMultipleIndex.Value >= StairCountType.Count)
				soulMultipleIndex.Value = StairCountType.Count - 1 < 0 ? 0 : StairCountType.Count - 1;
		}

		public void SubCount()
		{
			soulMultipleIndex.Value--;
			// Clamps at 0.
			if(soulMultipleIndex.Value < 0)
				soulMultipleIndex.Value = 0;
		}

		public bool IsMultipleMin()
		{
			if(soulMultipleIndex.Value == 0)
				return true;

			return false;
		}

		public bool IsMultipleMax()
		{
			if(soulMultipleIndex.Value == StairCountType.Count - 1)
				return true;

			return false;
		}
	}
}
