/*
 * Draws stacked card art for a chapter screen. Create instantiates the prefab and stores the card
 * id, copy count and texture size, and OnSafeStart lays out num tilted, overlapping copies of the
 * card texture. A press on any copy opens a card preview, and the release removes it. The art
 * comes asynchronously from Prerender.CreateCardTex; when it arrives, each copy is cropped to the
 * middle of the texture and the parent grid is repositioned. The texture is released on destroy.
 */
using System.Collections.Generic;
using TCG;
using UnityEngine;

public class TemplateChapterBaseArrayCard : TemplateBase
{
    //翻牌时UI层级更改
    const float card_UV_X = 0.18f;
    /// <summary>
    /// With card_UV_X at 0.18, the crop keeps the horizontal span from 0.18 to 0.84. A
    /// 256-pixel-wide texture gives copies 169 pixels wide (256 × 0.66 = 168.96, rounded).
    /// </summary>
    const float card_UV_Width = 0.66f;
    const string TemplateChapterBaseArrayCardPath = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";

    /// <summary>
    /// Preview opened by a press on any copy. While it is non-null, further presses are ignored.
    /// </summary>
    GameObject m_objCardView;
    GameObject ZoomedCard;//放大卡牌
    List<Transform> allCardText = new List<Transform>();

    /// <summary>
    /// Textures received from Prerender, handed back with ReleaseTexture in OnSafeDestroy.
    /// </summary>
    readonly List<Texture> m_cachedTex = new List<Texture>();

    int cardId { get; set; }
    int num { get; set; }
    int cardSize { get; set; }

	public TemplateChapterBaseArrayCard() :
		base(UIDefine.UI_DEPTH.TEMPLATE)
	{
        cardId = 0;
	}

	public static TemplateChapterBaseArrayCard Create(
        int cardId = 0, int num = 1, int CardSize = 256, bool isZoomable = false, float zoomFact = 1f, float zoomDuring = 1f)
    {
        GameObject obj_TemplateArrayCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateChapterBaseArrayCardPath);
        GameObject obj = (GameObject)Instantiate(obj_TemplateArrayCard);
        // Reuses the component if the prefab already carries one. The fields below are set before
        // OnSafeStart reads them.
        TemplateChapterBaseArrayCard cardTemplate = obj.GetComponent<TemplateChapterBaseArrayCard>() ?? obj.AddComponent<TemplateChapterBaseArrayCard>();

        cardTemplate.cardId = cardId;
        cardTemplate.num = num;
        cardTemplate.cardSize = CardSize;

        return cardTemplate;
    }
    protected void DestoryZoomedCard()
    {
        if (ZoomedCard != null)
        {
            Destroy(ZoomedCard);
            ZoomedCard = null;
        }
    }

    protected override void OnSafeStart()
    {
        UIPanel topLevPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        GetComponent<UIPanel>().depth = topLevPanel.depth + 1;              //翻牌时UI图层由UI面板控制
        UITexture cardTex = transform.FindChild("Texture").GetComponent<UITexture>();
        // A single card lies flat; in a stack the base copy tilts 3.1 degrees.
        cardTex.transform.localRotation = Quaternion.Euler(0, 0, num > 1 ? 3.1f : 0);
        transform.localPosition = Vector3.zero;                                 //适应当前层级中的位置，防止对齐时出现偏差...
        transform.localScale = Vector3.one;
        allCardText.Add(cardTex.transform);
        for (int i = 1; i < num; ++i)
        {
            GameObject pCard = (GameObject)Instantiate(cardTex.gameObject);
            pCard.transform.parent = gameObject.transform;
            pCard.transform.localPosition = new Vector3(0, 0, 0);
            pCard.transform.localScale = Vector3.one;
            // Extra copies fan the other way. With num 3, copy 1 sits at -5.3 degrees and copy 2
            // at -10.6, beside the base at 3.1.
            pCard.transform.localRotation = Quaternion.Euler(0, 0, -5.3f * i);

            // Every extra copy gets the same depth, one above the base texture.
            pCard.GetComponent<UITexture>().depth = cardTex.depth + 1;

            allCardText.Add(pCard.transform);
        }

        foreach (var tex in allCardText)
        {
            // A collider is added only where missing, so every copy can receive presses.
            if (tex.GetComponent<BoxCollider>() == null)
            {
                NGUITools.AddWidgetCollider(tex.gameObject);
            }
            UIEventListener.Get(tex.gameObject).onPress = (tex1, state) =>
            {
                CardInfo cardInfo = null;             
                // The card config is looked up at press time, and a missing entry makes the press
                // do nothing.
                StaticData.ms_cardConfigDic.TryGetValue(cardId, out cardInfo);

                if (cardInfo == null)
                {
                    return;
                }
               
                if (state)
                {
                    if (m_objCardView != null)
                    {
                        return;
                    }

                    GameObject m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

                    m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), m_CardViewPath);

                    TemplateCardView cardView = m_objCardView.GetComponent<TemplateCardView>();

                    cardView.DisplayCard(cardInfo.nID);
                }
                else
                {
                    // The release destroys the preview through GameDataManager and clears the
                    // field so the next press can open a new one.
                    Singleton<GameDataManager>.Instance.DestroyObject(m_objCardView);

                    m_objCardView = null;
                }
            };
        }

        // cardTex is also in allCardText, so the loop below applies the crop and width to the base
        // copy as well as the extras.
        Prerender.CreateCardTex(cardId, cardSize, tex =>
        {
            cardTex.mainTexture = tex;
            cardTex.MakePixelPerfect();
            m_cachedTex.Add(tex);
            foreach (var each in allCardText)
            {
                UITexture ttex = each.GetComponent<UITexture>();
                ttex.mainTexture = tex;
                ttex.MakePixelPerfect();
                ttex.width = Mathf.RoundToInt(tex.width * card_UV_Width);
                ttex.height = tex.height;
                ttex.uvRect = new Rect(card_UV_X, 0, card_UV_Width, 1);
            }

            UIGrid grid = NGUITools.FindInParents<UIGrid>(transform);
            // Asks the enclosing grid to lay out again now that the copies have their final
            // widths.
            grid.repositionNow = true;
        });
    }

    void ReleaseCachedTex()
    {
        m_cachedTex.ForEach(Prerender.ReleaseTexture);
        m_cachedTex.Clear();
    }

    protected override void OnSafeDestroy()
    {
        ReleaseCachedTex();
    }    
}
