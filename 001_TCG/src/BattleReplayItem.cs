/*
 * Builds one row of a battle replay list and starts playback of that replay. Create instantiates
 * the row prefab and stores the replay info and the deck store, so it must run before OnSafeStart,
 * which reads them to fill both players' names, hero sprites and rank data, set the localized
 * texts and wire the deck and replay buttons. Child widgets are found by fixed transform paths and
 * kept per name as weak references. Pressing replay marks the record as viewed in player prefs and
 * downloads it within a time limit. It then parses the download into a packet queue on Globals,
 * raises the record flag and loads the battle record scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterface(typeof(IBattleReplayItem))]
public class BattleReplayItem : TemplateBase
{
    /// <summary>
    /// Keyed by each property's own name; values are weak references, so an entry whose target has
    /// been collected is looked up again instead of being returned.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

    #region 所有资源加载路径

    /// <summary>
    /// All paths are relative to this item's transform; the Hero01Icon and Hero02Icon subtrees hold
    /// the same widgets for player one and player two.
    /// </summary>
    const string m_Player1Name_PATH = "Hero01Icon/playerNameLabel";
    const string m_Player2Name_PATH = "Hero02Icon/playerNameLabel";
    const string m_Hero1Icon_PATH = "Hero01Icon/heroIcon";
    const string m_Hero2Icon_PATH = "Hero02Icon/heroIcon";
    const string m_Hero01StairRankLabel_PATH = "Hero01Icon/stairRankLabel";
    const string m_Hero02StairRankLabel_PATH = "Hero02Icon/stairRankLabel";
    const string m_Hero1LadderIcon_PATH = "Hero01Icon/ladderIcon";
    const string m_Hero2LadderIcon_PATH = "Hero02Icon/ladderIcon";
    const string m_Hero1LadderLevel_PATH = "Hero01Icon/ladderIcon/Num";
    const string m_Hero2LadderLevel_PATH = "Hero02Icon/ladderIcon/Num";
    const string m_Hero1LadderScore_PATH = "Hero01Icon/ladderIcon/StairScore";
    const string m_Hero2LadderScore_PATH = "Hero02Icon/ladderIcon/StairScore";
    const string m_cardDeckBtn1Label_PATH = "Hero01Icon/cardDeckBtn/label";
    const string m_cardDeckBtn2Label_PATH = "Hero02Icon/cardDeckBtn/label";
    const string m_playedCountLabel_PATH = "playedCountLabel";
    const string m_ReplayBtnLabel_PATH = "ReplayBtn/label";
    const string m_viewedLabel_PATH = "ViewedLabel";
    const string m_DescLabel_PATH = "DescLabel";

    #endregion

    #region 所有组件的实现

    /// <summary>
    /// Each property below resolves through searchComponent using its own name as the cache key, so
    /// every key must map to exactly one path.
    /// </summary>
    public virtual UILabel m_Player1Name
    {
        get
        {
            return searchComponent<UILabel>("m_Player1Name", m_Player1Name_PATH);
        }
    }

    public virtual UILabel m_Player2Name
    {
        get
        {
            return searchComponent<UILabel>("m_Player2Name", m_Player2Name_PATH);
        }
    }

    public virtual UISprite m_Hero1Icon
    {
        get
        {
            return searchComponent<UISprite>("m_Hero1Icon", m_Hero1Icon_PATH);
        }
    }

    public virtual UISprite m_Hero2Icon
    {
        get
        {
            return searchComponent<UISprite>("m_Hero2Icon", m_Hero2Icon_PATH);
        }
    }

    public virtual UILabel m_Hero01StairRankLabel
    {
        get
        {
            return searchComponent<UILabel>("m_Hero01StairRankLabel", m_Hero01StairRankLabel_PATH);
        }
    }

    public virtual UILabel m_Hero02StairRankLabel
    {
        get
        {
            return searchComponent<UILabel>("m_Hero02StairRankLabel", m_Hero02StairRankLabel_PATH);
        }
    }

    public virtual UISprite m_Hero1LadderIcon
    {
        get
        {
            return searchComponent<UISprite>("m_Hero1LadderIcon", m_Hero1LadderIcon_PATH);
        }
    }

    public virtual UISprite m_Hero2LadderIcon
    {
        get
        {
            return searchComponent<UISprite>("m_Hero2LadderIcon", m_Hero2LadderIcon_PATH);
        }
    }

    public virtual UISprite m_Hero1LadderLevel
    {
        get
        {
            return searchComponent<UISprite>("m_Hero1LadderLevel", m_Hero1LadderLevel_PATH);
        }
    }

    public virtual UISprite m_Hero2LadderLevel
    {
        get
        {
            return searchComponent<UISprite>("m_Hero2LadderLevel", m_Hero2LadderLevel_PATH);
        }
    }

    public virtual UILabel m_Hero1LadderScore
    {
        get
        {
            return searchComponent<UILabel>("m_Hero1LadderScore", m_Hero1LadderScore_PATH);
        }
    }

    public virtual UILabel m_Hero2LadderScore
    {
        get
        {
            return searchComponent<UILabel>("m_Hero2LadderScore", m_Hero2LadderScore_PATH);
        }
    }

    public virtual UILabel m_cardDeckBtn1Label
    {
        get
        {
            return searchComponent<UILabel>("m_cardDeckBtn1Label", m_cardDeckBtn1Label_PATH);
        }
    }

    public virtual UILabel m_cardDeckBtn2Label
    {
        get
        {
            return searchComponent<UILabel>("m_cardDeckBtn2Label", m_cardDeckBtn2Label_PATH);
        }
    }

    public virtual UILabel m_playedCountLabel
    {
        get
        {
            return searchComponent<UILabel>("m_playedCountLabel", m_playedCountLabel_PATH);
        }
    }

    public virtual UILabel m_ReplayBtnLabel
    {
        get
        {
            return searchComponent<UILabel>("m_ReplayBtnLabel", m_ReplayBtnLabel_PATH);
        }
    }

    public virtual UILabel m_viewedLabel
    {
        get
        {
            return searchComponent<UILabel>("m_viewedLabel", m_viewedLabel_PATH);
        }
    }

    public virtual UILabel m_DescLabel
    {
        get
        {
            return searchComponent<UILabel>("m_DescLabel", m_DescLabel_PATH);
        }
    }


    /// <summary>
    /// Returns the cached component when its weak reference is still alive; otherwise it finds the
    /// child at path, takes its T component, caches a new weak reference under name and returns it.
    /// A path that matches no child makes FindChild return null, so the GetComponent call throws.
    /// </summary>
    private T searchComponent<T> (string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object ret = null;
        WeakReference wr;
        componentCache.TryGetValue (name, out wr);
        if (null == wr || null == wr.Target)
        {
            ret = this.transform.FindChild (path).GetComponent<T> ();
            wr = new WeakReference (ret);
            componentCache[name] = wr;
        }
        else
        {
            ret = (UnityEngine.Object)wr.Target;
        }
        return (T)ret;
    }
    /// <summary>
    /// Same lookup as the generic overload but caches the child GameObject itself; it shares the
    /// same dictionary, so its names must not collide with component names.
    /// </summary>
    private GameObject searchComponent (string name, string path)
    {
        UnityEngine.Object ret = null;
        WeakReference wr;
        componentCache.TryGetValue (name, out wr);
        if (null == wr || null == wr.Target)
        {
            ret = this.transform.FindChild (path).gameObject;
            wr = new WeakReference (ret);
            componentCache[name] = wr;
        }
        else
        {
            ret = (UnityEngine.Object)wr.Target;
        }
        return (GameObject)ret;
    }

    #endregion


    #region 响应数据更新

    /// <summary>
    /// Each RespondData_ helper passes the widget's transform path, not its cache name, to the base
    /// RespondData together with the data module, field and view handler.
    /// </summary>
    void RespondData_Player1Name (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_Player1Name_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Player2Name (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_Player2Name_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero1Icon (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite> (m_Hero1Icon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero2Icon (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite> (m_Hero2Icon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero01StairRankLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_Hero01StairRankLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero02StairRankLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_Hero02StairRankLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero1LadderIcon (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite> (m_Hero1LadderIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero2LadderIcon (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite> (m_Hero2LadderIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero1LadderLevel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite> (m_Hero1LadderLevel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero2LadderLevel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite> (m_Hero2LadderLevel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero1LadderScore (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_Hero1LadderScore_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_Hero2LadderScore (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_Hero2LadderScore_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_cardDeckBtn1Label (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_cardDeckBtn1Label_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_cardDeckBtn2Label (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_cardDeckBtn2Label_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_playedCountLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_playedCountLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ReplayBtnLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_ReplayBtnLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_viewedLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_viewedLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_DescLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_DescLabel_PATH, interestDataMdl, interestDataField, responder);
    }

    #endregion


    /// <summary>
    /// Resource path loaded through GameDataManager; the prefab is expected to contain every child
    /// path listed above.
    /// </summary>
    private const string BATTLE_REPLAY_ITEM_PATH = "Prefab/UI/TemplateUI/BattleReview/BattleReplayItem";
    /// <summary>
    /// Instantiates the row and names it with the index padded to two digits, so index 3 gives
    /// "replayItem03" and 123 gives "replayItem123". No parent is set here, and the fields are
    /// assigned before the object starts, which OnSafeStart relies on.
    /// </summary>
    public static BattleReplayItem Create(BattleReplayMgr.BattleReplayInfo replayInfo, int index, LayoutDeckStore layoutDeckStore)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BATTLE_REPLAY_ITEM_PATH);
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        go.name = "replayItem" + index.ToString().PadLeft(2, '0');

        // Reuses the component already on the prefab and adds one only when it is absent.
        BattleReplayItem script = go.GetComponent<BattleReplayItem>() ?? go.AddComponent<BattleReplayItem>();
        script.replayInfo = replayInfo;
        script.layoutDeckStore = layoutDeckStore;
        return script;
    }

    private LayoutDeckStore layoutDeckStore;
    /// <summary>
    /// Holds the scene load started by LoadScene.
    /// </summary>
    private AsyncOperation async;
    private BattleReplayMgr.BattleReplayInfo replayInfo;
    /// <summary>
    /// Registers the item at template UI depth through the base constructor.
    /// </summary>
    public BattleReplayItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    /// <summary>
    /// Fills every widget from replayInfo in one pass and registers the button handlers; it runs
    /// once per item, so the viewed/played-count visibility is decided here and not updated later.
    /// </summary>
    protected override void OnSafeStart()
    {
        base.OnSafeStart();
        this.m_Player1Name.text = replayInfo.name1;
        this.m_Player2Name.text = replayInfo.name2;
        this.m_Hero1Icon.spriteName = replayInfo.heroId1;
        this.m_Hero1Icon.MakePixelPerfect();

        this.m_Hero2Icon.spriteName = replayInfo.heroId2;
        this.m_Hero2Icon.MakePixelPerfect();

        //===阶级信息=========================================

        var stair1RankStair = new RankStair(replayInfo.stair1, replayInfo.score1);
        // Each RankStair is built from a player's stair and score; its RankNum picks the level
        // sprite, StairScore supplies the score text and IsLegend decides whether that score is
        // shown.
        var stair2RankStair = new RankStair(replayInfo.stair2, replayInfo.score2);

        var data = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
        // Takes the first stair config whose ID equals the ID of a RankStair rebuilt from the same
        // stair and score, and shows its BattleName.
        var hero01StairInfo = data.Find((config) => { return config.ID.Equals(new RankStair(replayInfo.stair1, replayInfo.score1).ID); });
        this.m_Hero01StairRankLabel.text = hero01StairInfo.BattleName;

        var hero02StairInfo = data.Find((config) => { return config.ID.Equals(new RankStair(replayInfo.stair2, replayInfo.score2).ID); });
        this.m_Hero02StairRankLabel.text = hero02StairInfo.BattleName;

        // The rank number is passed as a string sprite name in RankLevelAtlas, so a RankNum of 5
        // selects the sprite named "5".
        MGUtility.ChangeAtlas(this.m_Hero1LadderLevel, "RankLevelAtlas", stair1RankStair.RankNum.ToString(), false);
        MGUtility.ChangeAtlas(this.m_Hero2LadderLevel, "RankLevelAtlas", stair2RankStair.RankNum.ToString(), false);

        // Concatenating with an empty string turns the numeric score into label text.
        this.m_Hero1LadderScore.text = stair1RankStair.StairScore + "";
        this.m_Hero2LadderScore.text = stair2RankStair.StairScore + "";

        // The ladder score label is visible only for a legend rank, whatever value it holds.
        this.m_Hero1LadderScore.gameObject.SetActive(stair1RankStair.IsLegend);
        this.m_Hero2LadderScore.gameObject.SetActive(stair2RankStair.IsLegend);




        //======================================================

        this.m_cardDeckBtn1Label.text = MessageManager.Instance.GetMessageInfo(1605);
        // Both deck buttons share the same message text; the played-count message receives
        // watchCount as its first format argument.
        this.m_cardDeckBtn2Label.text = MessageManager.Instance.GetMessageInfo(1605);
        this.m_ReplayBtnLabel.text = MessageManager.Instance.GetMessageInfo(1606);
        this.m_playedCountLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(1607), replayInfo.watchCount);


        //===========registerClickEvents=========================
        this.m_viewedLabel.text = MessageManager.Instance.GetMessageInfo(1608);
        // The description from the replay info is shown as is.
        this.m_DescLabel.text = replayInfo.description;
        // Both deck buttons open the same replay's card detail; the flag is true for the Hero01
        // button and false for the Hero02 button.
        this.RespondButtonClick("Hero01Icon/cardDeckBtn", (go) =>
        {
            layoutDeckStore.ShowPlayerCardDetail(replayInfo, true);
        });

        this.RespondButtonClick("Hero02Icon/cardDeckBtn", (go) =>
        {
            layoutDeckStore.ShowPlayerCardDetail(replayInfo, false);
        });

        // The prefs key joins the REP enum name, isFvf and recordIndex, so each record has its own
        // entry; -999 is the default returned when no entry exists.
        int dataValue = Singleton<PlayerPrefsManager>.Instance.GetListData<int>(PrefsListType.REP, PrefsDataType.INT, PrefsListType.REP.ToString() + replayInfo.isFvf + replayInfo.recordIndex, 0, -999);
        // On first sight of a record an entry of 0 (not viewed) is written so later reads find it.
        if (dataValue == -999)
            Singleton<PlayerPrefsManager>.Instance.SetListData(PrefsListType.REP, PrefsDataType.INT, PrefsListType.REP.ToString() + replayInfo.isFvf + replayInfo.recordIndex, 0);

        // A stored value above 0 means the replay was started before: the viewed label is shown
        // and the played count hidden, and the reverse for 0.
        m_viewedLabel.gameObject.SetActive(dataValue > 0);
        m_playedCountLabel.gameObject.SetActive(dataValue <= 0);
        // Starts the download with a 5 second limit and then stores 1 at once, so the record
        // counts as viewed even if the download later fails or times out.
        RespondButtonClick("ReplayBtn",(go) =>
        {
            StartCoroutine(GetBattleRecord(5));
            Singleton<PlayerPrefsManager>.Instance.SetListData(PrefsListType.REP, PrefsDataType.INT, PrefsListType.REP.ToString() + replayInfo.isFvf + replayInfo.recordIndex, 1);
        });

    }

    /// <summary>
    /// Shows the waiting overlay, then polls the request once per frame, adding Time.deltaTime
    /// until it finishes. If the time passed exceeds the limit, or the request reports an error, it
    /// unlocks the overlay and stops without reading anything. Otherwise it unlocks and hands the
    /// bytes to ReadRecord. With a limit of 5 at 60 frames per second it gives up after about 300
    /// frames. A negative limit is clamped to 0 only after it has been passed to the overlay.
    /// </summary>
    private IEnumerator GetBattleRecord(float timeLimit)
    {

        Singleton<TemplateWaiting>.Instance.OnShowWaiting(true, string.Empty, true, true, timeLimit);
        if (timeLimit < 0)
        {
            timeLimit = 0;
        }
        // The request URL is built from the record name and isFvf.
        WWW _www = new WWW(urls.getRecordInfoURL(replayInfo.recordName, replayInfo.isFvf));
        float _timePassed = 0;
        while (!_www.isDone)
        {
            _timePassed += Time.deltaTime;
            // The comparison is strict, so reaching exactly the limit still allows one more frame.
            if (_timePassed > timeLimit)
            {
                Singleton<TemplateWaiting>.Instance.UnLock();
                yield break;
            }
            yield return null;
        }

        if (!string.IsNullOrEmpty(_www.error))
        {
            _www.Dispose();
            Singleton<TemplateWaiting>.Instance.UnLock();
            yield break;
        }

        Singleton<TemplateWaiting>.Instance.UnLock();

        ReadRecord(_www.bytes);
    }

    /// <summary>
    /// Decodes a downloaded record into Globals.Instance.record_Queue and, when every record in the
    /// stream parses, sets m_isRecord and loads the replay scene. Input shorter than 200 bytes is
    /// ignored and no scene is loaded.
    /// </summary>
    private void ReadRecord(byte[] bytes)
    {
        if (bytes.Length < 200)
        {
            return;
        }
        // Each record is a little-endian UInt16 length, a packet type byte, an index byte, a flag
        // byte, an Int32 timestamp and a body.
        using (System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(bytes)))
        {
            // len counts the 7 bytes after the length field plus the body, so len 20 gives a
            // 13-byte body and the record occupies 22 bytes in total.
            int len = 0;

            // The queue is replaced before parsing, so a failed read leaves it holding only the
            // packets decoded before the failure.
            Globals.Instance.record_Queue = new Queue<Packet>();
            //import reader data
            while (br.BaseStream.Length > br.BaseStream.Position)
            {
                // Any exception, such as running out of bytes mid-record or a len below 7 giving a
                // negative array size, closes the reader and returns without setting the record
                // flag or loading the scene.
                try
                {
                    len = br.ReadUInt16();
                    Packet.PacketTypeS2C packetType = (Packet.PacketTypeS2C)br.ReadByte();
                    var idx = br.ReadByte();
                    var isEncryptedBit = br.ReadByte();
                    var isZippedBit = (byte)(isEncryptedBit & 2);
                    var isUsedXor = (byte)(isEncryptedBit & 1);
                    var timeStamp = br.ReadInt32();

                    byte[] bts = new byte[len - 7];
                    br.Read(bts, 0, bts.Length);
                    // The body, index and timestamp go to Packet.Parse together with the type read
                    // from the header.
                    Packet generatedPacket = Packet.Parse(packetType, bts, idx, timeStamp);

                    Globals.Instance.record_Queue.Enqueue(generatedPacket);

                }
                catch (Exception)
                {
                    br.Close();
                    return;

                }
            }
            br.Close();
            // Reached only after the whole stream has been consumed without an exception.
            Globals.Instance.m_isRecord = true;
            StartCoroutine(LoadScene());
        }
    }

    /// <summary>
    /// Loads SceneBattleRecord asynchronously with activation allowed and yields until the load
    /// completes; the load replaces the current scene.
    /// </summary>
    IEnumerator LoadScene()
    {
        async = Application.LoadLevelAsync("SceneBattleRecord");
        async.allowSceneActivation = true;
        yield return async;
    }
}
