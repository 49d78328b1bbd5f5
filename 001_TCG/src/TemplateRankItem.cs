/*
 * Builds one row of a rank list from a prefab and ties its labels, stair-rank icon and star strip
 * to fields of a rank data module, so each widget refreshes when its field changes. Create
 * instantiates the prefab and attaches this component, and OnSafeStart then runs Init. Init
 * registers a click handler and one binding per displayed field. On click the module's Watch
 * result picks the reaction: a player view when player info exists, a guild detail popup for guild
 * ranks, or a log line otherwise.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class TemplateRankItem : TemplateBase
{
	const string PrefabPath = "Prefab/UI/TemplateUI/RankUI/TemplateRankPlayer";

	/// <summary>
	/// Source of every value shown in the row, and of the click handler's player info; Init reads
	/// it in each handler it registers.
	/// </summary>
	private TCG.RankInfoModule rankInfoModule;
	public TemplateRankItem()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{}

	void Awake()
	{
	}

	/// <summary>
	/// Loads and instantiates the row prefab and attaches a new component to it; the returned
	/// object is not parented anywhere.
	/// </summary>
	public static TemplateRankItem Create()
	{
		GameObject pfb=Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
		GameObject go=GameObject.Instantiate(pfb) as GameObject;
		var trp = go.AddComponent<TemplateRankItem>();
		return trp;
	}

	public void Init()
	{
		UIEventListener.Get(gameObject).onClick = go =>
		{
			// A non-zero code ends the callback without opening anything.
			rankInfoModule.Watch(code =>
			{
				if (code != 0)
					return;
				if (rankInfoModule.PlayerInfo != null)
				{
					var ui = TemplateFriendViewUI.Create();
					Singleton<TCG.DataInjector>.Instance.Inject(ui.gameObject);
					ui.ReInit(rankInfoModule.PlayerInfo, null, null);
				}
				else if (rankInfoModule.TypeId.Value == (int)TCG.RankInfoModule.RankType.GUILD)
				{
					Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", UIDefine.LAYOUT_TYPE.LayoutRankUI, true);
				}
				else
				{
					Debug.Log("playerInfo not exist.");
				}
			});
		};

		// The TypeId binding shows RankLv only in rank-level view, and in that view sets the stair
		// icon texture from StairRank and the number sprite from RankNum.
		RespondData<UIWidget>("RankLv", rankInfoModule, "TypeId", args =>
		{
			args.target.gameObject.SetActive(rankInfoModule.isRankLevelView);
			if (rankInfoModule.isRankLevelView)
			{
				int starGold = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.STAIR_MINI_LEVEL);
				// A Num of 0 falls back to the global STAIR_MINI_LEVEL value, so Num 0 uses that
				// value while Num 5 stays 5.
				int rankGlobalId = rankInfoModule.Num.Value == 0 ? starGold : rankInfoModule.Num.Value;
				int rankNum = rankInfoModule.Num.Value;
				UITexture rankIcon = MGUtility.GetCompt<UITexture>(args.target.gameObject, "RankIcon");
				UISprite rankNumIcon = MGUtility.GetCompt<UISprite>(args.target.gameObject, "RankNumIcon");
				UIGrid grid = MGUtility.GetCompt<UIGrid>(args.target.gameObject, "Grid");
				var mapinfo = StairInfo.StairMap;
				var starinfo = new TCG.RankStair(rankGlobalId, rankInfoModule.StairScore.Value, false);
				rankIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(
						string.Format("Opening/RankLevel/{0}", starinfo.StairRank));
				MGUtility.ChangeAtlas(rankNumIcon, "RankLevelAtlas", starinfo.RankNum + "", false);
			}
		});

		// A non-zero score shows the score label and hides the rank number icon and star
		// background; zero does the reverse. For example, 120 shows the label "120".
		RespondData<UIWidget>("RankLv", rankInfoModule, "StairScore", args =>
		{
			bool status = 0 != (int)args.updateData.Value;
			UILabel lblScore = MGUtility.GetCompt<UILabel>(args.target.gameObject, "StairScore");
			UISprite rankNumIcon = MGUtility.GetCompt<UISprite>(args.target.gameObject, "RankNumIcon");
			UISprite starBack = MGUtility.GetCompt<UISprite>(args.target.gameObject, "StarBack");
			rankNumIcon.gameObject.SetActive(!status);
			lblScore.gameObject.SetActive(status);
			starBack.gameObject.SetActive(!status);
			lblScore.text = args.updateData.Value + "";
		});

		RespondData<UISprite>("RankLv/StarBack", rankInfoModule, "Num", args =>
		{
			if (rankInfoModule.isRankLevelView)
			{
				UISprite starForce = MGUtility.GetCompt<UISprite>(args.target.gameObject, "StarForce");
				UISpriteData sd = args.target.GetAtlasSprite();
				// One star slot is the sprite width plus its padding and borders on both sides.
				// Width 20 with paddings 2 and 2 and zero borders gives 24. With Star 5 the
				// background is 120 wide, and with RankStar 3 the fill is 72 wide, placed at x -60
				// (the left edge).
				int unitWidth = sd.width + sd.paddingLeft + sd.paddingRight + sd.borderLeft + sd.borderRight;
				var starinfo = new TCG.RankStair((int)args.updateData.Value, rankInfoModule.StairScore.Value, false);
				args.target.width = unitWidth * starinfo.Star;
				starForce.width = unitWidth * rankInfoModule.RankStar.Value;
				starForce.transform.localPosition = Vector3.left * args.target.width * 0.5f;
			}
		});

		// The plain Num label is the inverse of RankLv and is visible only outside rank-level
		// view.
		RespondData<UILabel>("Num", rankInfoModule, "TypeId", args =>
		{
			args.target.gameObject.SetActive(!rankInfoModule.isRankLevelView);
		});

		RespondData<UILabel>("Num", rankInfoModule, "Num", args =>
		{
			args.target.text = args.updateData.Value + "";
			// Exploit ranks put message 8000 in front of the number.
			if (rankInfoModule.TypeId.Value == (int)TCG.RankInfoModule.RankType.ExploitRank)
			{
				args.target.text = MessageManager.Instance.GetMessageInfo(8000) + args.target.text;
			}
		});
		RespondData<UILabel>("Name", rankInfoModule, "Name", args =>
		{
			args.target.text = args.updateData.Value as string;
		});
		RespondData<UILabel>("Rank", rankInfoModule, "Rank", args =>
		{
			args.target.text = args.updateData.Value + "";
		});
	}

	protected override void OnSafeStart()
	{
		Init();
	}

}
