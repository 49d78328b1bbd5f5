/*
 * One day cell of the monthly sign-in grid, driven by the MonthSignInfo in m_monthSignInfo. Create
 * instantiates the cell prefab, and OnSafeStart binds the background tint, the signed markers, the
 * day label, the item icon and the count to that data. Pressing the cell shows either a card
 * preview or item tips, and clicking it signs in when the day is signable.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class TemplateSign : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/MonthSign/TemplateMonthSignItem";
    private MonthSignInfo m_monthSignInfo;

    public TemplateSign()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public static TemplateSign Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject templateObj = GameObject.Instantiate(prefab) as GameObject;
        var instance = templateObj.GetComponent<TemplateSign>();
        return instance;
    }

    /// <summary>
    /// This is the card preview opened by a press, or null when none is shown. It keeps a repeated
    /// press from opening a second preview.
    /// </summary>
    private GameObject cardViewObj = null;
    /// <summary>
    /// The item for this day, set by the Id binding; presses that come before it is set are
    /// ignored.
    /// </summary>
    private ItemInfo item;
    protected override void OnSafeStart()
    {
        // Signed cells are tinted grey (180, 180, 180) and show the Signed marker. The Sign marker
        // shows only for a day that is signable and not yet signed.
        RespondData<UISprite>("Bg", m_monthSignInfo, "IsSigned", args =>
        {
            var signed = (bool)args.updateData.Value;
            args.target.color = signed ? new Color32(180, 180, 180, 0xff) : new Color32(0xff, 0xff, 0xff, 0xff);
            MGUtility.GetObj(gameObject, "Signed").SetActive(signed);
            MGUtility.GetObj(gameObject, "Sign").SetActive(m_monthSignInfo.Signable.Value && !signed);
        });

        // An item linked to a card through contactitem shows that card under the month sign window
        // while held and destroys it on release. If the card has no config entry, nothing happens.
        // Other items show item tips while held.
        UIEventListener.Get(MGUtility.GetObj(gameObject, "Bg")).onPress = (obj, state) => {
            if (item == null)
                return;
            if (item.contactitem > 0)
            {
                CardInfo card = null;
                StaticData.ms_cardConfigDic.TryGetValue(item.contactitem, out card);
                if (card == null)
                    return;
                if (state)
                {
                    if (cardViewObj != null)
                        return;
                    // If no month sign window is found, no preview is created and cardViewObj
                    // stays null.
                    var _templateMonthSign = Singleton<UIManager>.Instance.FindUI<TemplateMonthSign>();

                    if(_templateMonthSign != null)
                    {
                        var prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                        cardViewObj = NGUITools.AddChild(_templateMonthSign.gameObject, prefab);
                        var cardViewTemplate = cardViewObj.GetComponent<TemplateCardView>();
                        cardViewTemplate.DisplayCard(card.nID);
                    }
                }
                else
                {
                    Object.Destroy(cardViewObj);
                    cardViewObj = null;
                }
            }
            else
            {
                if (state)
                {
                    TipsManager.Instance.ShowItemTips(item, this.gameObject, false);
                }
                else
                {
                    TipsManager.Instance.Hide();
                }
            }
        };

        // On success, the Sign marker is hidden, the current popup is closed and a reward popup is
        // queued with this day's item ID and count. A non-zero error code leaves the cell as it
        // is.
        RespondButtonClick("Bg", btn => {
            if (m_monthSignInfo.Signable.Value)
            {
                Globals.Instance.m_AdvanceRewardMgr.Sign(errorCode => {
                    if (errorCode != 0)
                    {
                        return;
                    }
                    

                    MGUtility.GetObj(gameObject, "Sign").SetActive(false);
                    var title = MessageManager.Instance.GetMessageInfo(1904);
                    var reward = new RewardItemData(m_monthSignInfo.Id.Value);
                    Singleton<UIManager>.Instance.DestoryCurPopupWindow();
                    if (reward != null)
                    {
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI,
                                    new System.Object[]
                        {
                            title,
                            true,
                            new Dictionary<int, int>{{m_monthSignInfo.Id.Value, m_monthSignInfo.Num.Value}}
                        });
                    }
                    else
                    {
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI,
                                    new System.Object[]
                        {
                            title,
                            true,
                            new List<RewardItemData>{reward}
                        });
                    }
                    
                });
            }
        });

        // For example, an Index of 5 shows "Day 5".
        RespondData<UILabel>("Day", m_monthSignInfo, "Index", args => {
            args.target.text = "Day " + args.updateData.Value;
        });

        // Chips show the Piece and Rare children, and other items hide them.
        RespondData<UISprite>("Icon", m_monthSignInfo, "Id", args => {
            item = StaticData.ms_itemInfoDic[(int)args.updateData.Value];
            var pieceObj = MGUtility.GetObj(args.target.gameObject, "Piece");
            pieceObj.SetActive(item.itemType == ItemInfo.ITEM_TYPE.CHIP);
            MGUtility.GetObj(args.target.gameObject, "Rare").SetActive(item.itemType == ItemInfo.ITEM_TYPE.CHIP);
            // Item IDs 1 and 2 use the sprites title_1 and title_2, and other items use their own
            // icon. IDs below 101 take the CardBuild atlas and others take the item's atlas; for
            // example, ID 2 gives CardBuild/title_2, while ID 300 gives its own atlas and icon.
            string index;
            if (item.nID == 1)
            {
                index = "title_1";
            }
            else if (item.nID == 2)
            {
                index = "title_2";
            }
            else
            {
                index = item.strIcon;
            }
            MGUtility.ChangeAtlas(args.target.gameObject, item.nID < 101 ? "CardBuild" : item.strAtlas, index);
            args.target.MakePixelPerfect();
            
            
            // Chip icons are set to 61 by 61 after MakePixelPerfect, and the Rare sprite is named
            // by the rarity number.
            if (item.itemType == ItemInfo.ITEM_TYPE.CHIP)
            {
                args.target.GetComponent<UISprite>().width = 61;
                args.target.GetComponent<UISprite>().height = 61;
                MGUtility.GetCompt<UISprite>(args.target.gameObject, "Rare").spriteName = item.nRare.ToString();
            }
        });

        // For example, a Num of 3 shows "x3".
        RespondData<UILabel>("Num", m_monthSignInfo, "Num", args => {
            args.target.text = "x" + args.updateData.Value;
        });
    }
}
