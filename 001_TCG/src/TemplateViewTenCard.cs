/*
 * Previews a shop card bag and lets the player buy it. Create clones the prefab, stores the bag
 * and calls SetBagCard, which fills the grid and records price and bag ID in cost and nid.
 * OnSafeStart later reads those fields to price and enable the buy button. A click goes to
 * OnRmbBuyHero, which opens a diamond product detail for deposit bags or sends a buy request for
 * the others, then clears the shop grid and destroys the preview.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class TemplateViewTenCard : TemplateBase
{
    private GameObject m_CardViewPath;
    private GameObject m_CardPath;
    private GameObject m_ItemPath;
    private UILabel m_label;
    private UIWidget m_BuyBtn;
    private UILabel m_BuyNum;
    private System.Action m_onFinishedBuy;
    int nid;
    int cost;
    private LayoutShopUI shopui = null;
    private IShopCardInfo m_shopCardInfo;
    public TemplateViewTenCard()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Create itself does not parent the clone; the caller places the returned preview.
    /// </summary>
    public static TemplateViewTenCard Create(IShopCardInfo cardbag, System.Action buy = null)
    {
        string pathUp = "Prefab/UI/TemplateUI/ShopUI/TemplateViewTenCard";
        GameObject obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(pathUp)) as GameObject;
        TemplateViewTenCard ui = obj.GetComponent<TemplateViewTenCard>();
        // OnSafeStart and OnRmbBuyHero read m_shopCardInfo.Deposit, so it is set before the
        // preview's Start.
        ui.m_shopCardInfo = cardbag;
        // SetBagCard uses m_BuyNum, m_label and the cached prefabs, so OnSafeAwake must already
        // have run on the clone.
        ui.SetBagCard(cardbag);

        return ui;
    }

    /// <summary>
    /// Caches the three prefabs SetBagCard clones and the buy-button widgets, and looks up an open
    /// LayoutShopUI, which may be null.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_CardPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        m_ItemPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI");
        m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

        m_label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Label");
        m_BuyBtn = MGUtility.GetCompt<UIWidget>(gameObject, "MainWidget/Buy");
        m_BuyNum = MGUtility.GetCompt<UILabel>(m_BuyBtn.gameObject, "Num");

        shopui = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
    }

    protected override void OnSafeStart()
    {
        // Deposit bags show a price instead of the diamond cost: the DepositModule with the
        // matching ID supplies the button text, and the diamond icon is hidden.
        if (m_shopCardInfo.Deposit > 0)
        {
            var listInfo = Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value;
            DepositModule diamonPurchaseModule = listInfo.Find(data =>
            {
                return data.ID.Value == m_shopCardInfo.Deposit;
            });

            UILabel label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Buy/Label");
            // A non-empty str37Price is shown with every double quote removed.
            if (!string.IsNullOrEmpty(diamonPurchaseModule.str37Price.Value))
            {
                label.text = diamonPurchaseModule.str37Price.Value.Replace("\"",string.Empty);
            }
            else
            {
                // Otherwise Money is scaled by 0.01 and followed by message 1520, e.g. Money 600
                // gives "6" plus that text.
                label.text = (diamonPurchaseModule.Money.Value * 0.01).ToString() + MessageManager.Instance.GetMessageInfo(1520);
            }

            UISprite sp = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/Buy/Icon");
            sp.gameObject.SetActive(false);
        }

        // When cost exceeds the player's m_nRmb the button is greyed and its collider disabled,
        // e.g. cost 300 with 200 owned leaves it unclickable.
        m_BuyBtn.gameObject.GetComponent<UISprite>().Gray = cost > Globals.Instance.m_userData.m_nRmb;
        m_BuyBtn.gameObject.GetComponent<Collider>().enabled = cost <= Globals.Instance.m_userData.m_nRmb;
        RespondButtonClick(m_BuyBtn.gameObject, go =>
        {
            // The balance is checked again at click time, since m_nRmb can change after Start.
            if (cost <= Globals.Instance.m_userData.m_nRmb)
            {
                finishedBuy();
                OnRmbBuyHero();
            }
        });
    }

    void finishedBuy()
    {
        if (m_onFinishedBuy != null)
        {
            m_onFinishedBuy.Invoke();
        }
    }
    void DestoryObj(GameObject obj)
    {
        if (obj != null)
        {
            Object.DestroyImmediate(obj);
        }
    }
    /// <summary>
    /// Deposit bags open a product detail under /UI Root for the matching DepositModule, and other
    /// bags send a buy request for nid with count 1. After that the shop grid is cleared, the
    /// callback runs and this preview is destroyed at once.
    /// </summary>
    void OnRmbBuyHero()
    {
        if (m_shopCardInfo.Deposit > 0)
        {
            var listInfo = Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value;
            DepositModule diamonPurchaseModule = listInfo.Find(data =>
            {
                return data.ID.Value == m_shopCardInfo.Deposit;
            });
            if (diamonPurchaseModule != null)
            {
                TemplateProductDetailDiamond template = TemplateProductDetailDiamond.Create();
                template.transform.parent = GameObject.Find("/UI Root").transform;
                template.transform.localScale = Vector3.one;
                template.transform.localPosition = Vector3.zero;
                template.Init(diamonPurchaseModule);
            }
        }
        else
        {
            Singleton<NetSender>.Instance.C2S_SHOP_BUY_CARD(nid, 1);
        }

        // shopui was looked up once in OnSafeAwake and is null if no shop layout was open then.
        if (shopui != null)
        {
            shopui.ClearShopGrid();
        }

        if (m_onFinishedBuy != null)
        {
            m_onFinishedBuy.Invoke();
        }

        DestoryObj(gameObject);
    }

    /// <summary>
    /// Keeps the card grid's own panel one depth above m_nDepth so it draws over panels at that
    /// depth.
    /// </summary>
    public override void ReInit()
    {
        UIPanel panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/DrawTenWidget");
        if (panel != null)
        {
            panel.depth = m_nDepth + 1;
        }
    }
    /// <summary>
    /// 更改卡牌图片
    /// </summary>
    /// <param name="cardbag"></param>
    public void SetBagCard(IShopCardInfo cardbag)
    {
        int i = 1;
        cost = cardbag.Rmb;
        // An unaffordable price gets the red colour string prefixed, e.g. Rmb 300 with 200 owned.
        if (cost <= Globals.Instance.m_userData.m_nRmb)
        {
            m_BuyNum.text = cardbag.Rmb + "";
        }
        else
        {
            m_BuyNum.text = (GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED)) + cardbag.Rmb;
        }
        nid = cardbag.ID;
        m_label.text = cardbag.Name + MessageManager.Instance.GetMessageInfo(853);

        // 合并列表中重复的卡
        var tempDic = new Dictionary<int, int>();
        // Merges duplicate IDs with their copy counts, e.g. CardLst 5, 5, 7 gives {5: 2, 7: 1}, so
        // each distinct card gets one grid entry showing its count.
        foreach (int cardid in cardbag.CardLst)
        {
            if (!tempDic.ContainsKey(cardid))
            {
                tempDic[cardid] = 1;
            }
            else
            {
                tempDic[cardid] += 1;
            }
        }

        foreach (var pair in tempDic)
        {
            int cardid = pair.Key;
            // IDs above 600000 use the item template instead of a card and do not advance i.
            if (cardid > 600000)
            {
                GameObject obj = Object.Instantiate(m_ItemPath) as GameObject;
                TemplateDrawItemUI temp = obj.GetComponent<TemplateDrawItemUI>();
                temp.ReInit(cardid, pair.Value);
                MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DrawTenWidget/Grid").AddChild(obj.transform);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one * 0.5f;
            }
            else
            {
                GameObject obj = Object.Instantiate(m_CardPath) as GameObject;
                obj.name = m_CardPath.name;
                BaseArrayCard newCard = obj.GetComponent<BaseArrayCard>();
                // UIButtonScale, when present, is disabled on this copy; pressing is used for the
                // card view below.
                UIButtonScale buttonscale = newCard.GetComponent<UIButtonScale>();
                if (buttonscale != null)
                {
                    buttonscale.enabled = false;
                }
                newCard.SetArrayCardData(cardid, pair.Value, false);
                MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DrawTenWidget/Grid").AddChild(obj.transform);

                // Renamed after joining the grid to i followed by the ID; i counts card entries
                // only, e.g. the first card 1203 becomes "11203".
                obj.name = i + "" + cardid;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one * 0.5f;
                UIEventListener listener = UIEventListener.Get(newCard.gameObject);

                // Declared inside the loop, so each card's press closure has its own flag and
                // view.
                bool isCardViewDisplayed = false;
                TemplateCardView cardView = null;
                listener.onPress += (GameObject go, bool state) =>
                {
                    // Press-down opens one view; the flag stops a repeated press-down from
                    // stacking a second one.
                    if (state)
                    {
                        if (isCardViewDisplayed)
                        {
                            return;
                        }
                        isCardViewDisplayed = true;

                        GameObject viewObj = Object.Instantiate(m_CardViewPath) as GameObject;
                        // The view is attached to this preview's parent, not to the preview
                        // itself.
                        Singleton<UIManager>.Instance.Attach(gameObject.transform.parent.gameObject, viewObj);
                        cardView = viewObj.GetComponent<TemplateCardView>();
                        cardView.DisplayCard(cardid);
                    }
                    else
                    {
                        // Release clears the flag and destroys the view made by the matching
                        // press.
                        isCardViewDisplayed = false;
                        Destroy(cardView.gameObject);
                    }
                };

                i++;
            }
        }

        // Each of the four bonus item slots is added only when its ID is in ms_itemInfoDic and its
        // count is positive.
        if (StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item1) && cardbag.ItemNum1 > 0)
        {
            GameObject obj = Object.Instantiate(m_ItemPath) as GameObject;
            TemplateDrawItemUI temp = obj.GetComponent<TemplateDrawItemUI>();
            temp.ReInit(cardbag.Item1, cardbag.ItemNum1);
            MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DrawTenWidget/Grid").AddChild(obj.transform);

            // Top1 of 0 gives the prefix "_1", anything else "z1", e.g. Item1 2001 with Top1 0 is
            // named "_12001".
            obj.name = cardbag.Top1 == 0 ? "_1" + cardbag.Item1 : "z1" + cardbag.Item1;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one * 0.5f;
        }

        if (StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item2) && cardbag.ItemNum2 > 0)
        {
            GameObject obj = Object.Instantiate(m_ItemPath) as GameObject;
            TemplateDrawItemUI temp = obj.GetComponent<TemplateDrawItemUI>();
            temp.ReInit(cardbag.Item2, cardbag.ItemNum2);
            MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DrawTenWidget/Grid").AddChild(obj.transform);

            obj.name = cardbag.Top2 == 0 ? "_2" + cardbag.Item2 : "z2" + cardbag.Item2;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one * 0.5f;
        }

        if (StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item3) && cardbag.ItemNum3 > 0)
        {
            GameObject obj = Object.Instantiate(m_ItemPath) as GameObject;
            TemplateDrawItemUI temp = obj.GetComponent<TemplateDrawItemUI>();
            temp.ReInit(cardbag.Item3, cardbag.ItemNum3);
            MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DrawTenWidget/Grid").AddChild(obj.transform);

            obj.name = cardbag.Top3 == 0 ? "_3" + cardbag.Item3 : "z3" + cardbag.Item3;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one * 0.5f;
        }

        if (StaticData.ms_itemInfoDic.ContainsKey(cardbag.Item4) && cardbag.ItemNum4 > 0)
        {
            GameObject obj = Object.Instantiate(m_ItemPath) as GameObject;
            TemplateDrawItemUI temp = obj.GetComponent<TemplateDrawItemUI>();
            temp.ReInit(cardbag.Item4, cardbag.ItemNum4);
            MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DrawTenWidget/Grid").AddChild(obj.transform);

            obj.name = cardbag.Top4 == 0 ? "_4" + cardbag.Item4 : "z4" + cardbag.Item4;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one * 0.5f;
        }
    }
}
