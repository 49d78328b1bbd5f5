/*
 * UITemplate loads a prefab through GameDataManager, instantiates it and returns the requested
 * component from the new copy. TemplateGal is a ring carousel of heroine portraits with a matching
 * bar of select icons and a hand of action cards. OnSafeAwake caches widgets and curve assets.
 * OnSafeStart wires the buttons and subscribes to focusedHero, then FillAll builds every portrait,
 * icon and card. The coroutine transformGirlItem lays out the ring around the selectedGirl node
 * each frame; when restore is set, it slides that node to the centre and stops. Dropping a
 * matching, affordable card on a portrait spends it through the favor info and plays that
 * portrait's gain animation.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using DG.Tweening;
using UnityEngine;

#region template

/// <summary>
/// Both helpers return GetComponent&lt;T&gt; of the fresh instance, so the prefab root must carry T
/// or the result is null.
/// </summary>
public static class UITemplate<T> where T: Component
{
    public static T Create(string prefabPath)
    {
        GameObject prefabObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        var go = Object.Instantiate(prefabObj) as GameObject;
        return go.GetComponent<T>();
    }

    public static T CreateFromParent(string ParentPath)
    {
        // For example, T = TemplateActionCard with "Prefab/UI/TemplateUI/GALUI" loads
        // "Prefab/UI/TemplateUI/GALUI/TemplateActionCard".
        var path = ParentPath + "/" + typeof(T).Name;
        var prefabObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(path);
        var go = Object.Instantiate(prefabObj) as GameObject;
        return go.GetComponent<T>();
    }
}

#endregion

public class TemplateGal : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateGal";
    private const string TemplateGirlFullPrefab = "Prefab/UI/TemplateUI/GALUI/TemplateGirlFull";
    /// <summary>
    /// Every change here updates the name label, the buttons and the level label, and recentres the
    /// carousel, through the subscriptions made in OnSafeStart.
    /// </summary>
    IReactiveProperty<FavorData.FavorHeroData> focusedHero = new ReactiveProperty<FavorData.FavorHeroData>();
    Dictionary<FavorData.FavorHeroData, GameObject> HeroData2HeroIcon = new Dictionary<FavorData.FavorHeroData, GameObject>();
    Dictionary<GameObject, FavorData.FavorHeroData> focusedGo2Hero = new Dictionary<GameObject, FavorData.FavorHeroData>();

    public TemplateGal() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    TemplateActionCard _ActiveActionCard;

    TemplateActionCard ActiveActionCard
    {
        get { return _ActiveActionCard; }
        set { _ActiveActionCard = value; }
    }

    /// <summary>
    /// Linear scan of the select icons by hero ID; it returns the first match, or null when no icon
    /// has that ID.
    /// </summary>
    public GameObject FindGameObjectWithHeroId(int heroId)
    {
        foreach (var pair in HeroData2HeroIcon)
        {
            if (pair.Key.curFavorHero.ID == heroId)
            {
                return pair.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Inverse of focusedGo2Hero, rebuilt on every read, so each access allocates a new dictionary
    /// and loops over every portrait.
    /// </summary>
    Dictionary<FavorData.FavorHeroData, GameObject> focusedHero2Go
    {
        get
        {
            Dictionary<FavorData.FavorHeroData, GameObject> go2hero = new Dictionary<FavorData.FavorHeroData, GameObject>();
            foreach (var go2hero_pair in focusedGo2Hero)
            {
                go2hero[go2hero_pair.Value] = go2hero_pair.Key;
            }
            return go2hero;
        }
    }

    int DefaultFocusedHeroId;

    /// <summary>
    /// The ID is stored even when no portrait exists yet, so a later FillAll focuses it. If
    /// portraits already exist, focusedHero is set at once and the subscriptions run.
    /// </summary>
    public void SetFocusedHeroWithID(int heroId)
    {
        DefaultFocusedHeroId = heroId;
        foreach (var hero2go_pair in focusedHero2Go)
        {
            if (hero2go_pair.Key.curFavorHero.ID == DefaultFocusedHeroId)
            {
                focusedHero.Value = hero2go_pair.Key;
                break;
            }
        }
    }

    void SetFocusedHero(GameObject go)
    {
        // Objects that are not registered portraits are ignored, and the focus stays as it was.
        if (focusedGo2Hero.ContainsKey(go))
        {
            focusedHero.Value = focusedGo2Hero[go];
        }
    }

    UIGrid m_heroSelectBar;

    UIPanel m_HeroScrollView;
    UISprite m_detail;
    UISprite m_unlock;
    UILabel m_unlockLab;
    UILabel m_heroName;
    BetterList<TemplateActionCard> m_allActionCard = new BetterList<TemplateActionCard>();

    Transform activeEaseGirl { get; set; }
    CoroutineMgr CoroutineMgr;
    
    /// <summary>
    /// Caches widget references by path. OnSafeStart's button handlers, the subscriptions and
    /// FillAll all read these fields.
    /// </summary>
    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/StoryBtn/Label").text = MessageManager.Instance.GetMessageInfo(4700);

        m_OutPanel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/OutPanel");

        m_heroSelectBar = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/HeroSelectBar/Grid");
        m_HeroScrollView = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/HeroScrollView");
        m_story = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/StoryBtn");
        m_detail = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/HeroScrollView/DetailBtn");
        m_unlock = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/UnlockPanel/UnlockBtn");
        m_unlockLab = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/UnlockPanel/UnlockBtn/Label");
        m_heroName = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeroName");

        m_favorLvNum = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeartWidget/FavorLv");
        m_HeroGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/HeroScrollView/HeroGrid");
        m_LayoutViewFavorShow = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/LayoutViewFavorShow");
        
        // This component hosts only the forced focus animation started by the focusedHero
        // subscription; drag layout runs on this behaviour's own coroutine held in cor.
        CoroutineMgr = gameObject.AddComponent<CoroutineMgr>();

        // This is the starting focus; SetFocusedHeroWithID can overwrite it before FillAll reads
        // it.
        DefaultFocusedHeroId = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_FOCUSED_HERO);

        //Rotate
        posCurveHandle = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/GALUI/GirlPosCurve").GetComponent<CurveHandle>();
        // The three curves are sampled by transformGirlItem with a 0..1 time taken from each
        // portrait's x position.
        scaleCurveHandle = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/GALUI/GirlScaleCurve").GetComponent<CurveHandle>();
        alphaCurveHandle = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/GALUI/GirlAlphaCurve").GetComponent<CurveHandle>();
    }

    #region Fill

    public override void ReInit()
    {

    }
    /// <summary>
    /// Portraits and icons are built before focus is set, so the subscription can find the focused
    /// hero in focusedHero2Go and start its carousel animation.
    /// </summary>
    public void FillAll()
    {
        var allHomeHero = Globals.Instance.m_favorInfo.AllHomeHeros;

        allHomeHero.ForEach((FavorData.FavorHeroData data) =>
        {
            FillGirlView2Unlock(data);
        });

        // Find returns null when no home hero has the default ID; the Where filters in OnSafeStart
        // then ignore it and nothing is focused.
        focusedHero.Value = allHomeHero.Find(data => data.curFavorHero.ID == DefaultFocusedHeroId);

        FillActionCards();

        // The restore flag makes the carousel coroutine recentre. repositionNow asks the grid to
        // lay out its new children.
        restore = true;
        m_HeroGrid.repositionNow = true;
    }

    private void SortGirlChooseList()
    {

    }

    /// <summary>
    /// The heroine portrait under the dragged card: the hovered object or its nearest parent that
    /// trans2HeroData holds; null over anything else.
    /// </summary>
    Transform CheckDropDown()
    {
        // Walks up from the hovered object, so a drop on any child of a portrait still finds the
        // portrait root.
        for (Transform t = UICamera.hoveredObject == null ? null : UICamera.hoveredObject.transform; t != null; t = t.parent)
        {
            if (trans2HeroData.ContainsKey(t))
                return t;
        }
        return null;
    }

    /// <summary>
    /// One card per action card in hand, dragged onto a heroine to play it.
    /// </summary>
    void FillActionCards()
    {
        GameObject grid = MGUtility.GetObj(gameObject, "MainWidget/OutPanel/ActionCardGrid");
        foreach (FavorData.FavorActionData data in Globals.Instance.m_favorInfo.ActionCards)
        {
            // A per-iteration copy, so each drag lambda captures its own card data rather than one
            // shared loop variable.
            FavorData.FavorActionData cardData = data;
            TemplateActionCard card = UITemplate<TemplateActionCard>.CreateFromParent("Prefab/UI/TemplateUI/GALUI");
            card.name = "ActionCard" + data.CardIdx;
            card.transform.parent = grid.transform;
            card.transform.localScale = Vector3.one;
            card.m_actionName.text = data.favorAction.Name;
            card.m_CostNum.text = data.CostStr;
            // The dragged card is recorded so a successful drop can hide that exact object.
            card.onDragStart = go => ActiveActionCard = card;
            card.onDrag = delta => OnDragActionCard(delta, cardData);
            card.onDragEnd = go => OnDragActionCardEnd(go, cardData);
            card.onDrop = (go, obj) => { };
            m_allActionCard.Add(card);
        }
    }

    /// <summary>
    /// Drop handling has three outcomes. A matching, affordable drop hides the card and requests
    /// its use. A match the player cannot afford returns the card and opens the purchase layout.
    /// Any other drop just returns the card.
    /// </summary>
    private void OnDragActionCardEnd(GameObject go, FavorData.FavorActionData favorActionData)
    {
        var uiModel = CheckDropDown();
        var matched = uiModel != null && trans2HeroData.ContainsKey(uiModel);
        var success = matched && trans2HeroData[uiModel].MatchActionCard(favorActionData);

        if (matched && success)
        {
            var favorHero = trans2HeroData[uiModel];
            if (favorActionData.isAfford)
            {
                // The card is hidden before the request answers, so it can't be dropped again
                // while pending; a nonzero error code shows it again.
                var activeCardObject = ActiveActionCard.gameObject;
                activeCardObject.SetActive(false);

                Globals.Instance.m_favorInfo.UseActionCardWithIdx(favorActionData.CardIdx, favorHero.curFavorHero.ID, (errCode =>
                {
                    // An error code of 0 is treated as success; any other value restores the card.
                    if (errCode == 0)
                    {
                        if (activeCardObject != null)
                        {
                            activeCardObject.SetActive(false);
                            ActiveActionCard = null;
                        }

                        // Only heroes that have a portrait play the gain animation.
                        if (heroData2Trans.ContainsKey(favorHero))
                        {
                            var animator = heroData2Trans[favorHero].GetComponent<Animator>();
                            var heartNum = MGUtility.GetCompt<UILabel>(heroData2Trans[favorHero].gameObject, "MainWidget/NumWidget/HeartNum");
                            // The heart label shows the gain, e.g. a favor of 5 displays "+5".
                            heartNum.text = "+" + favorActionData.favorAction.Favor;
                            animator.enabled = true;
                            Singleton<SoundManager>.Instance.PlaySFXWithAnim(animator, "enable");

                            var spine = MGUtility.GetCompt<SkeletonAnimation>(heroData2Trans[favorHero].gameObject, "MainWidget/Spine");
                            spine.Reset();

                            // Once the animator reports "onfinished", the main tutorial is
                            // notified only if it is active.
                            StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(animator, "onfinished", () =>
                            {
                                if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
                                {
                                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_FAVOR_ADD,true);
                                }

                                SortGirlChooseList();
                            }));
                        }
                    }
                    else
                    {
                        if (activeCardObject != null)
                        {
                            activeCardObject.SetActive(true);
                        }
                        ResetActiveActionCard(go);
                    }
                }));
            }
            else
            {
                ResetActiveActionCard(go);

                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
            }
        }
        else
        {
            ResetActiveActionCard(go);
        }
    }

    /// <summary>
    /// Keeps at most one portrait's back light on while a card is dragged: the one under the
    /// pointer that matches the card. activeEaseGirl remembers which one is lit. While the favor
    /// info is locked, the highlight is left unchanged.
    /// </summary>
    private void OnDragActionCard(Vector2 delta, FavorData.FavorActionData favorActionData)
    {
        if (Globals.Instance.m_favorInfo.IsLock)
            return;

        var uiModel = CheckDropDown();
        var matched = uiModel != null && trans2HeroData.ContainsKey(uiModel);
        var success = matched && trans2HeroData[uiModel].MatchActionCard(favorActionData);

        if (success)
        {
            uiModel.FindChild("MainWidget/BackLight").gameObject.SetActive(true);
            if (activeEaseGirl != null && activeEaseGirl != uiModel)
            {
                activeEaseGirl.FindChild("MainWidget/BackLight").gameObject.SetActive(false);
            }
            activeEaseGirl = uiModel;
        }
        else
        {
            if (activeEaseGirl != null)
            {
                activeEaseGirl.FindChild("MainWidget/BackLight").gameObject.SetActive(false);
                activeEaseGirl = null;
            }
        }
    }

    /// <summary>
    /// Snaps the card back: scale tweens from 0.3 to 1 over 0.5 s and local position to zero over 1
    /// s.
    /// </summary>
    private void ResetActiveActionCard(GameObject go)
    {
        ActiveActionCard = null;

        var tscale = UITweener.Begin<TweenScale>(go, 0.5f);
        tscale.from = Vector3.one * 0.3f;
        tscale.to = Vector3.one;

        var tpos = UITweener.Begin<TweenPosition>(go, 1f);
        tpos.to = Vector3.zero;
    }

    /// <summary>
    /// Registers each portrait in the ring list and in three lookup maps. The order of calls, which
    /// follows AllHomeHeros, sets the order of the ring.
    /// </summary>
    private void FillGirlView2Unlock(FavorData.FavorHeroData model)
    {
        var heroFull = TemplateGirlFull.Create(model);
        m_HeroGrid.AddChild(heroFull.transform);
        heroFull.transform.localScale = Vector3.one;
        heroFull.transform.localPosition = Vector3.right * 50;

        var allGirlListNode = new LinkedListNode<GameObject>(heroFull.gameObject);
        allGirlNode.AddLast(allGirlListNode);

        focusedGo2Hero[heroFull.gameObject] = model;
        trans2HeroData[heroFull.transform] = model;
        heroData2Trans[model] = heroFull.transform;

        // The collider is what lets the UIEventListener receive drag events on the portrait.
        NGUITools.AddWidgetCollider(heroFull.gameObject);
        var eventLst = heroFull.gameObject.AddComponent<UIEventListener>();
        eventLst.onDragStart = onDragGirlStart;
        eventLst.onDrag = onDragGirl;
        eventLst.onDragEnd = onDragGirlEnd;

        var heroIcon = TemplateHeroSelectItem.Create(model, focusedHero);

        // Icons are named by hero ID, e.g. ID 12 gives "12".
        heroIcon.name = model.curFavorHero.ID + "";
        m_heroSelectBar.AddChild(heroIcon.transform);
        heroIcon.transform.localScale = Vector3.one;

        HeroData2HeroIcon[model] = heroIcon.gameObject;
    }

    IEnumerator focuseAnimation;

    /// <summary>
    /// Runs once per frame until selectedGirl becomes null. With restore set, its first pass picks
    /// the centre node. With forceFocuse it keeps selectedGirl; otherwise it takes the portrait
    /// with the smallest |x| and focuses its hero. The centre node is then slerped toward zero, and
    /// the coroutine stops once progress passes 1 and the node is within 0.1 of zero. It lays out
    /// the ring on every pass, including the pass where restore is false.
    /// </summary>
    IEnumerator transformGirlItem(bool forceFocuse = false)
    {
        var restorePorgress = 0f;
        var calculateCenterFinish = false;
        while (true)
        {
            if (selectedGirl == null || selectedGirl.Value == null)
            {
                yield break;
            }
            if (restore)
            {
                if (!calculateCenterFinish)
                {
                    LinkedListNode<GameObject> centerHero = selectedGirl;
                    if (forceFocuse)
                    {

                    }
                    else
                    {
                        // For example, portraits at x = -200, 30 and 400 pick the one at 30.
                        var distanceMini = float.MaxValue;
                        LinkedListNode<GameObject> nearestNode = null;
                        foreach (var node in allGirlNode)
                        {
                            var dis = Mathf.Abs(node.transform.localPosition.x);
                            if (distanceMini > dis)
                            {
                                distanceMini = dis;
                                // LinkedList.Find scans from the head and returns the first node
                                // holding this object.
                                nearestNode = allGirlNode.Find(node);
                                centerHero = nearestNode;
                            }
                        }

                        // selectedGirl is a node of this list, so the list is not empty and a
                        // nearest node is always found.
                        SetFocusedHero(nearestNode.Value);
                    }

                    selectedGirl = centerHero;
                    calculateCenterFinish = true;
                }

                // Finishing clears selectedGirl, restore and cor, so the next drag or focus starts
                // fresh.
                if (restorePorgress > 1f && Vector3.Distance(Vector3.zero, selectedGirl.Value.transform.localPosition) < 0.1f)
                {
                    restorePorgress = 0;
                    selectedGirl = null;
                    forceFocuse = false;
                    cor = null;
                    restore = false;
                    yield break;
                }

                restorePorgress += Time.deltaTime;
                // Progress grows by frame time, and Slerp returns exactly zero once it reaches 1,
                // about one second after recentring begins.
                selectedGirl.Value.transform.localPosition = Vector3.Slerp(selectedGirl.Value.transform.localPosition, Vector3.zero, restorePorgress);
            }

            // Splits the ring at the node halfCount steps ahead. Take five nodes A–E with A as the
            // centre: halfCount is 2 and boundary is C. The left walk places E, D, C and the right
            // walk places B, C.
            var halfCount = Mathf.FloorToInt((float)(selectedGirl.List.Count)*0.5f);
            var boundary = selectedGirl;
            var idx = 0;
            while (idx < halfCount)
            {
                boundary = boundary.Next != null ? boundary.Next : boundary.List.First;
                idx++;
            }

            {
                var left = selectedGirl;
                var i = 0;
                while (true)
                {
                    // Steps around the ring; past the head it wraps to the tail.
                    var previous = left.Previous == null ? left.List.Last : left.Previous;

                    var pos = left.Value.transform.localPosition;
                    // Maps x to the curve time: x = -320 gives 0, x = 0 gives 0.5 and x = 320
                    // gives 1.
                    var time = 0.5f + left.Value.transform.localPosition.x * dragWidthFact;

                    // Each neighbour is placed 350 × the position curve to the left of the
                    // portrait being walked, so spacing follows the curve rather than a fixed gap.
                    previous.Value.transform.localPosition = -dragOffsetFact * posCurveHandle.Eval(time) * Vector3.right + pos;

                    left.Value.transform.localScale = Vector3.one * scaleCurveHandle.Eval(time);
                    var wgt = left.Value.GetComponent<UIWidget>();
                    wgt.alpha = alphaCurveHandle.Eval(time);

                    // Depth is highest at the centre: a time of 0.5 gives 1, 0.52 gives 0 and 0.6
                    // gives -4, so central portraits draw on top.
                    var depth = Mathf.CeilToInt(1f - Mathf.Abs(0.5f - time) * 50f);
                    wgt.GetComponent<TemplateGirlFull>().FillDepth(depth);

                    if (boundary != previous)
                    {
                        left = previous;
                    }
                    else
                    {
                        break;
                    }

                    i++;
                }
            }


            {
                var right = selectedGirl;
                var i = 0;
                while (true)
                {
                    // Steps around the ring; past the tail it wraps to the head.
                    var next = right.Next == null ? right.List.First : right.Next;

                    var pos = right.Value.transform.localPosition;
                    var time = 0.5f + right.Value.transform.localPosition.x * dragWidthFact;

                    // Mirror of the left walk, placing each next portrait to the right.
                    next.Value.transform.localPosition = dragOffsetFact * posCurveHandle.Eval(time) * Vector3.right + pos;

                    right.Value.transform.localScale = Vector3.one * scaleCurveHandle.Eval(time);
                    var wgt = right.Value.GetComponent<UIWidget>();
                    wgt.alpha = alphaCurveHandle.Eval(time);

                    var depth = Mathf.CeilToInt(1f - Mathf.Abs(0.5f - time) * 50f);
                    wgt.GetComponent<TemplateGirlFull>().FillDepth(depth);

                    if (boundary != next)
                    {
                        right = next;
                    }
                    else
                    {
                        break;
                    }
                    i++;
                }
            }
            yield return null;
        }
    }

    #endregion

    #region Rotate Event

    /// <summary>
    /// This is the node the layout is anchored on; setting it to null ends transformGirlItem on its
    /// next frame.
    /// </summary>
    LinkedListNode<GameObject> selectedGirl;
    LinkedList<GameObject> allGirlNode = new LinkedList<GameObject>();
    /// <summary>
    /// These two maps link portraits and heroes both ways. Drop detection and the highlight use
    /// trans2HeroData, and the gain animation uses heroData2Trans.
    /// </summary>
    Dictionary<Transform, FavorData.FavorHeroData> trans2HeroData = new Dictionary<Transform, FavorData.FavorHeroData>();
    Dictionary<FavorData.FavorHeroData, Transform> heroData2Trans = new Dictionary<FavorData.FavorHeroData, Transform>();

    CurveHandle posCurveHandle;
    CurveHandle scaleCurveHandle;
    CurveHandle alphaCurveHandle;

    /// <summary>
    /// 1/640 spreads x from -320 to 320 across the curves' 0..1 range.
    /// </summary>
    const float dragWidthFact = 1f / 640f;
    const float dragOffsetFact = 350f;

    /// <summary>
    /// Stops any running layout coroutine held in cor and anchors the ring on the dragged portrait.
    /// Layout then restarts with restore cleared, so nothing recentres until the drag ends.
    /// </summary>
    private void onDragGirlStart(GameObject go)
    {
        if (cor != null)
        {
            StopCoroutine(cor);
            cor = null;
        }
        restore = false;
        selectedGirl = allGirlNode.Find(go);
        cor = StartCoroutine(transformGirlItem());
    }

    private void onDragGirl(GameObject go, Vector2 vec)
    {
        // Returns when no portrait is anchored; the drag moves nothing here.
        if (selectedGirl == null)
        {
            return;
        }
    }

    private void onDragGirlEnd(GameObject go)
    {
        // The running coroutine now picks the nearest portrait, focuses it, slides it to the
        // centre and stops.
        restore = true;
    }

    #endregion

    #region SOME UI INIT

    UILabel m_favorLvNum;
    UISprite m_story;

    private UIPanel m_OutPanel;
    private UIPanel m_LayoutViewFavorShow;
    private UIGrid m_HeroGrid;

    Coroutine cor;
    bool restore;

    protected override void OnSafeDestroy()
    {
        // Clearing the card-source hero ID stops the next open from jumping straight to that
        // hero's detail view.
        Globals.Instance.m_favorInfo.m_nHeroIDByCardSource = 0;

        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW, Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW),true);
        Resources.UnloadUnusedAssets();
    }

    bool focuseAciton;

    /// <summary>
    /// Subscriptions are made before FillAll, so the focus set there reaches the labels, buttons
    /// and carousel.
    /// </summary>
    protected override void OnSafeStart()
    {
        RespondButtonClick(m_detail.gameObject, go =>
        {
            var fsv = m_LayoutViewFavorShow.GetComponent<LayoutViewFavorShow>();
            fsv.Init(focusedHero.Value, () =>
            {
                m_OutPanel.alpha = 1;
                m_HeroScrollView.alpha = 1;
            });
            // Both panels are hidden while the detail view is open and shown again by its close
            // callback.
            m_OutPanel.alpha = 0;
            m_HeroScrollView.alpha = 0;
        });

        RespondButtonClick(m_story.gameObject, go =>
        {
            BattleEnterInfo nextBtnId;
            // TryGetValue leaves null when the stage has no entry, and the button then does
            // nothing.
            StaticData.ms_dicEnterInfo.TryGetValue(focusedHero.Value.curFavorHero.TrainStage, out nextBtnId);
            if (nextBtnId != null)
            {
                TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY,null, nextBtnId.nPreStroyID, nextBtnId.nID);
            }
        });

        RespondButtonClick(m_unlock.gameObject, go =>
        {
            BattleEnterInfo entryInfo;
            StaticData.ms_dicEnterInfo.TryGetValue(focusedHero.Value.curFavorHero.HeroCard.nStageId, out entryInfo);

            // The unlock button navigates only when the stage exists and the player's level is at
            // least its unlock level.
            var avail = entryInfo != null && Globals.Instance.m_userData.m_nLv >= entryInfo.nUnlockLv;

            if (avail)
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, entryInfo.nID);
            }
        });

        focusedHero.Where(data => data != null).Subscribe(data =>
        {
            m_heroName.text = data.curFavorHero.HeroCard.tavernName;

            // Unlocked heroes show the detail and story buttons; locked heroes show only the
            // unlock button.
            m_detail.gameObject.SetActive(data.IsHeroUnlock);
            m_story.gameObject.SetActive(data.IsHeroUnlock);
            m_unlock.gameObject.SetActive(!data.IsHeroUnlock);

            m_favorLvNum.text = data.Lv + "";

            if (!data.IsHeroUnlock)
            {
                BattleEnterInfo entryInfo;
                StaticData.ms_dicEnterInfo.TryGetValue(data.curFavorHero.HeroCard.nStageId, out entryInfo);
                if (entryInfo != null)
                {
                    var unlock = Globals.Instance.m_userData.m_nLv >= entryInfo.nUnlockLv;
                    m_unlockLab.text = unlock ? MessageManager.Instance.GetMessageInfo(953) : string.Format(MessageManager.Instance.GetMessageInfo(954), entryInfo.nUnlockLv);
                    // The unlock button is greyed out while the player's level is below the
                    // requirement.
                    m_unlock.Gray = !unlock;
                }
            }

            if (focusedHero2Go.ContainsKey(focusedHero.Value))
            {
                selectedGirl = allGirlNode.Find(focusedHero2Go[focusedHero.Value]);
                restore = true;

                // Forced focus keeps the chosen node as the anchor instead of the nearest one.
                // ClearAll drops any earlier focus animation so only one runs.
                focuseAnimation = transformGirlItem(true);
                CoroutineMgr.ClearAll();
                CoroutineMgr.AddCoroutine(focuseAnimation);
            }


        }).AddTo(Disposable);

        // Switch follows only the current hero's ReactLv and drops the previous hero's stream, so
        // the level label tracks the focused hero.
        focusedHero.Where(data => data != null).Select(data => data.ReactLv.AsObservable()).Switch().SubscribePublish(i =>
        {
            m_favorLvNum.text = i + "";
        }).AddTo(Disposable);

        Singleton<SoundManager>.Instance.PlayBGM("harem");
        FillAll();

        // Opening with a card-source hero ID opens the detail view for the first matching hero and
        // hides the panels as the detail button does.
        if (Globals.Instance.m_favorInfo.m_nHeroIDByCardSource > 0)
        {
            foreach (var data in Globals.Instance.m_favorInfo.CurrentFavorHero)
            {
                if (data == null || data.curFavorHero == null || data.curFavorHero.ID != Globals.Instance.m_favorInfo.m_nHeroIDByCardSource)
                    continue;
                {
                    var fsv = m_LayoutViewFavorShow.GetComponent<LayoutViewFavorShow>();
                    fsv.Init(data, () =>
                    {
                        m_OutPanel.alpha = 1;
                        m_HeroScrollView.alpha = 1;
                    });
                    m_OutPanel.alpha = 0;
                    m_HeroScrollView.alpha = 0;

                    break;
                }
            }
        }
    }
    private void OnEnable()
    {
        // Puts the panel that holds the hero select bar one depth above LayoutBattlePVE's panel
        // depth.
        var layout = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
        var panel = NGUITools.FindInParents<UIPanel>(m_heroSelectBar.gameObject);
        panel.depth = layout.m_nDepth + 1;
    }

    void onReward(GameObject go, FavorData.FavorActionData favorActionData)
    {

    }

    private void ReviewReward(GameObject go, FavorData.FavorHeroData favorHeroData)
    {
        // The reward view is parented under this template with unit scale, so it is destroyed
        // along with it.
        var templateReview = TemplateFavorRewardView.Create();
        templateReview.ReInit(favorHeroData);
        templateReview.transform.parent = transform;
        templateReview.transform.localScale = Vector3.one;
    }
    #endregion

}
