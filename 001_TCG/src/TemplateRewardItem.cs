/*
 * Shows one reward entry. SetRewardAtt finds the child widgets and fills the rarity frame, icon,
 * name and optional count from a RewardItemData, then hooks press events when tips are wanted.
 * Pressing a normal item shows its tip while held. Pressing a chip item looks up its linked card
 * config and opens a card view under the UI root, which is destroyed on release.
 */
using UnityEngine;

public class TemplateRewardItem : TemplateBase
{
    public TemplateRewardItem()
       : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    private UILabel m_labName;
    private UILabel m_labNum;

    private UISprite m_sprRare;
    private UISprite m_sprIcon;
    private UISprite m_sprPiece;


    public RewardItemData m_RewardItemData;

    /// <summary>
    /// Card view opened by a chip press; it stays non-null while the press is held.
    /// </summary>
    GameObject m_objCardView;

    protected override void OnSafeAwake()
    {
        InitComponents();
    }

    void InitComponents()
    {
        m_labName = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NameLab");
        m_labNum = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NumLab");
        m_sprIcon = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/RewardIcon");
        m_sprRare = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/RewardRare");
        m_sprPiece = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/Piece");
    }

    public void SetRewardAtt(RewardItemData data, bool isShowNum = false, int nNum = 0, bool displayName = true, string atlasName = "", bool displayTips = true)
    {
        // Looks up the widgets again, so this works whether or not OnSafeAwake has already run.
        InitComponents();
        m_RewardItemData = data;

        // With no item info the data is still stored, but no widget is changed and no press
        // handler is added.
        if (m_RewardItemData.m_itemInfo == null)
        {
            return;
        }

        // The piece marker shows only for chip items and is hidden for every other type.
        m_sprPiece.gameObject.SetActive(m_RewardItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
        m_sprRare.spriteName = m_RewardItemData.strRare;
        if (string.IsNullOrEmpty(atlasName))
        {
            // An empty atlasName means the item's own atlas is used.
            MGUtility.ChangeAtlas(m_sprIcon, m_RewardItemData.m_itemInfo.strAtlas, m_RewardItemData.strIcon);
        }
        else
        {
            MGUtility.ChangeAtlas(m_sprIcon, atlasName, m_RewardItemData.strIcon);
        }

        // For IDs 710011 to 710016 the icon is replaced from the CardBuild2 atlas by "1" plus the
        // second character of strIcon; for example, strIcon "x3" gives sprite "13".
        if (m_RewardItemData.m_itemInfo.nID > 710010 && m_RewardItemData.m_itemInfo.nID < 710017)
            MGUtility.ChangeAtlas(m_sprIcon, "CardBuild2", "1" + m_RewardItemData.strIcon[1]);
        // The count label shows only when isShowNum is true. The name text is set in this branch
        // only when displayName is true, but the other branch sets it even when the label is
        // hidden.
        if (isShowNum)
        {
            
            m_labNum.gameObject.SetActive(true);
            m_labName.gameObject.SetActive(displayName);
            if (displayName)
            {
                m_labName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_RewardItemData.m_itemInfo.nRare) + m_RewardItemData.strName;
            }
            m_labNum.text = nNum.ToString();
        }
        else
        {
            m_labName.gameObject.SetActive(displayName);
            m_labName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_RewardItemData.m_itemInfo.nRare) + m_RewardItemData.strName;
            m_labNum.gameObject.SetActive(false);
        }

        // With displayTips false no press handler is set, so pressing the item shows nothing.
        if(displayTips)
            UIEventListener.Get(gameObject).onPress = OnItemPress;
    }

    /// <summary>
    /// state is true on press and false on release; each branch opens its view on press and closes
    /// it on release.
    /// </summary>
    void OnItemPress(GameObject obj, bool state)
    {
        if (m_RewardItemData.m_itemInfo.itemType != ItemInfo.ITEM_TYPE.CHIP)
        {
            if (state)
            {
                if (m_RewardItemData != null)
                {
                    TipsManager.Instance.ShowItemTips(m_RewardItemData.m_itemInfo, gameObject);
                }
            }
            else
            {
                TipsManager.Instance.Hide();
            }
        }
        else
        {
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(m_RewardItemData.m_itemInfo.contactitem, out cardInfo);
            if (cardInfo == null)
                return;

            if (state)
            {
                // An open view blocks a second one, so repeated press events create no duplicates.
                if (m_objCardView != null)
                {
                    return;
                }
                GameObject objPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                // The card view is parented to the "/UI Root" object rather than to this item, so
                // it is not clipped by the item's panel.
                m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), objPrefab);
                TemplateCardView tcard = m_objCardView.GetComponent<TemplateCardView>();
                tcard.DisplayCard(cardInfo.nID);
            }
            else
            {
                // Release destroys the view and clears the reference, so the next press can open a
                // new one.
                Singleton<GameDataManager>.Instance.DestroyObject(m_objCardView);
                m_objCardView = null;
            }
        }
    }     
}
