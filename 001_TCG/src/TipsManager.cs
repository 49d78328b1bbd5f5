/*
 * Shows floating tooltips under the NGUI root object: plain text tips, stacked card keyword and
 * skill panels, and item detail panels. A lazily created singleton keeps every tip it has spawned
 * in m_listTips. Each public Show method first calls Hide, which destroys those tips and empties
 * the list, so only the tips from the latest call remain. Each tip class instantiates its own
 * prefab under the UI root, parks it at local (1000, 1000), fills its labels, and then places it
 * relative to the target widget or collider. Card tips and non-fixed item tips are placed from
 * onPostFill callbacks on their background sprites, using the target centre and size stored on the
 * tip.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class TipsManager
{
    private static TipsManager  m_instance;
    private TipsManager()
    {
        m_listTips = new List<TipsData>();
    }

    /// <summary>
    /// Created on first access. The constructor is private, so this getter is the only way to
    /// obtain an instance, and the list it creates starts empty.
    /// </summary>
    public static TipsManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new TipsManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Every tip currently spawned, in creation order. The card post-fill callback relies on this
    /// order to stack panels from top to bottom, and Hide destroys and empties it.
    /// </summary>
    private List<TipsData> m_listTips;


    /// <summary>
    /// Kind tag that each tip's constructor writes to m_tipsType.
    /// </summary>
    private enum TIPS_TYPE
    {
        TIPS_TYPE_NORMAL,
        TIPS_TYPE_CARD_SKILL,
        TIPS_TYPE_CARD_BUFF,
        TIPS_TYPE_EQUIP,
        TIPS_TYPE_ITEM,
    }

    /// <summary>
    /// Side of the target a tip is placed on. Plain tips honour all eight values; card tips only
    /// ever use LEFT and RIGHT.
    /// </summary>
    public enum TIPS_ANCHOR_TYPE
    {
        TOP_LEFT,
        TOP,
        TOP_RIGHT,
        LEFT,
        RIGHT,
        BOTTOM_LEFT,
        BOTTOM,
        BOTTOM_RIGHT,
    }
    /// <summary>
    /// Replaces any open tips with one plain text tip, and returns without showing anything when no
    /// top-level object named "UI Root" exists. vPos is the position used when tarObj is null or
    /// has no UIWidget; otherwise the tip goes beside the widget according to anchorType and
    /// vecOffset. isChest picks the alternate background sprite.
    /// </summary>
    public void Show(string strDesc, GameObject tarObj = null, TIPS_ANCHOR_TYPE anchorType = TIPS_ANCHOR_TYPE.BOTTOM, Vector2 vecOffset = default(Vector2),
            Vector3 vPos = default(Vector3), bool isChest = false)
    {
        Hide();

        GameObject objUIRoot = GameObject.Find("/UI Root");
        if (objUIRoot == null)
        {
            return;
        }

        TipsNormalData tipsData = new TipsNormalData(objUIRoot, isChest);
        tipsData.SetData(strDesc, tarObj, vPos, anchorType, vecOffset);

        m_listTips.Add(tipsData);
    }
    /// <summary>
    /// Shows message 1110 from MessageManager as a chest-background tip directly below tarObj, with
    /// no extra offset.
    /// </summary>
    public void ShowChestTip(GameObject tarObj)
    {
        string strDesc = MessageManager.Instance.GetMessageInfo(1110);
        Show(strDesc, tarObj, TIPS_ANCHOR_TYPE.BOTTOM, default(Vector2), default(Vector3),true);
    }



    // vecScale为卡片当前的缩放
    public void ShowCardTips(CardInfo cardInfo, GameObject tarObj, Vector3 vecScale, bool bIsRight = true, Vector2 vecOffset = default(Vector2))
    {
        // Builds one panel per keyword found in the card's rule text, then a final panel holding
        // the card's description and star texture. All panels are scaled by vecScale and are
        // positioned later by OnCardTipsPostFillCallBack: to the right of the target when bIsRight
        // is true, otherwise to the left.
        Hide();

        if (cardInfo == null || tarObj == null)
        {
            return;
        }

        // The root is looked up by absolute path, and every relative position computed below is in
        // pixels relative to this transform.
        Transform trUIRoot = GameObject.Find("/UI Root").transform;
        if (trUIRoot == null)
        {
            return;
        }

        // Stays empty when the rule text has no keyword or the lookup returns null; in that case
        // only the description panel is created below.
        Dictionary<string, string> dicKeyWords = new Dictionary<string, string>();
        if (KeywordInfo.IsHaveKeyword(cardInfo.strRuleText))
        {
            Dictionary<string, string> dicKeywords = KeywordInfo.GetKeywordTips(cardInfo.strRuleText);
            if (dicKeywords != null)
            {
                foreach (KeyValuePair<string, string> kv in dicKeywords)
                {
                    dicKeyWords[kv.Key] = kv.Value;
                }
            }
        }

        Vector3 vecWorldCenter = new Vector3();
        float fTargetWidth = 0f;
        float fTargetHeight = 0f;
        // For an NGUI widget target, the footprint is its pixel size times its local scale, and a
        // zero scale component is treated as 1 so the size never collapses. Example: a width of
        // 200 at scale 0.5 gives 100, while scale 0 keeps 200.
        UIWidget widget = tarObj.GetComponent<UIWidget>();
        if (widget != null)
        {
            float fScaleWid = tarObj.transform.localScale.x == 0 ? 1 : tarObj.transform.localScale.x;
            float fScaleHei = tarObj.transform.localScale.y == 0 ? 1 : tarObj.transform.localScale.y;

            fTargetWidth = widget.width * fScaleWid;
            fTargetHeight = widget.height * fScaleHei;
            // UIWidget 的 worldCenter 永远是正确的，不受 UIRoot 的 pivot 影响
            vecWorldCenter = widget.worldCenter;
            vecWorldCenter.z = 0;
        }
        else
        {
            // Without a UIWidget, the target's position is projected to the screen through
            // Camera.main and then back through the UI camera, so it lands on the UI plane.
            vecWorldCenter = tarObj.transform.localPosition;
            BoxCollider coll = tarObj.GetComponent<BoxCollider>();
            // Three corners of the collider box around that position (upper-left, upper-right and
            // lower-right) each go through the same round trip. Each corner goes to the screen via
            // Camera.main, onto the UI camera's z = 0 plane, back to the screen, and then into
            // root-relative pixels. Without a collider, the width and height stay 0, so panels sit
            // only half their own width plus the gap away from the target centre.
            if (coll != null)
            {
                // BoxCollider 设置在本地坐标中心位置，计算时要基于物体中心加偏移
                Vector3 vecLB = new Vector3(vecWorldCenter.x - coll.size.x * 0.5f, vecWorldCenter.y + coll.size.y * 0.5f, vecWorldCenter.z);
                Vector3 vecLBScreenPos = Camera.main.WorldToScreenPoint(vecLB);
                vecLB = UICamera.currentCamera.ScreenToWorldPoint(vecLBScreenPos);
                vecLB.z = 0f;
                vecLBScreenPos = UICamera.currentCamera.WorldToScreenPoint(vecLB);
                Vector3 vecLBRelatvePos = (Vector3)NGUIMath.ScreenToParentPixels(vecLBScreenPos, trUIRoot);

                Vector3 vecRT = new Vector3(vecWorldCenter.x + coll.size.x * 0.5f, vecWorldCenter.y + coll.size.y * 0.5f, vecWorldCenter.z);
                Vector3 vecRTScreen = Camera.main.WorldToScreenPoint(vecRT);
                vecRT = UICamera.currentCamera.ScreenToWorldPoint(vecRTScreen);
                vecRT.z = 0;
                vecRTScreen = UICamera.currentCamera.WorldToScreenPoint(vecRT);
                Vector3 vecRTRelativePos = (Vector3)NGUIMath.ScreenToParentPixels(vecRTScreen, trUIRoot);

                Vector3 vecRB = new Vector3(vecWorldCenter.x + coll.size.x * 0.5f, vecWorldCenter.y - coll.size.y * 0.5f, vecWorldCenter.z);
                Vector3 vecRBScreenPos = Camera.main.WorldToScreenPoint(vecRB);
                vecRB = UICamera.currentCamera.ScreenToWorldPoint(vecRBScreenPos);
                vecRB.z = 0;
                vecRBScreenPos = UICamera.currentCamera.WorldToScreenPoint(vecRB);
                Vector3 vecRBRelativePos = (Vector3)NGUIMath.ScreenToParentPixels(vecRBScreenPos, trUIRoot);

                // Width is the horizontal distance between the two upper corners, and height is
                // the vertical distance between the two right corners. Example: upper corners at x
                // -60 and 60 give a width of 120; right corners at y 80 and -80 give a height of
                // 160.
                fTargetWidth = vecRTRelativePos.x - vecLBRelatvePos.x;
                fTargetHeight = vecRTRelativePos.y - vecRBRelativePos.y;
            }
            // The centre is projected the same way as the corners, so centre and size share one
            // coordinate space.
            Vector3 tarObjScreenPos = Camera.main.WorldToScreenPoint(vecWorldCenter);
            vecWorldCenter = UICamera.currentCamera.ScreenToWorldPoint(tarObjScreenPos);
            vecWorldCenter.z = 0f;
        }

        // Both branches leave vecWorldCenter on the UI camera's plane. Converting it to
        // root-relative pixels gives the anchor that every panel stores.
        Vector3 vecScreenPos = UICamera.currentCamera.WorldToScreenPoint(vecWorldCenter);
        Vector3 relativePos = NGUIMath.ScreenToParentPixels(vecScreenPos, trUIRoot);

        // Panels are appended in keyword order, and the post-fill callback stacks them downward in
        // list order, so the description panel added after this loop ends up lowest.
        foreach (string strKey in dicKeyWords.Keys)
        {
            TipsCardSkillData data = new TipsCardSkillData(trUIRoot.gameObject);
            if (bIsRight)
            {
                data.m_anchorType = TIPS_ANCHOR_TYPE.RIGHT;
            }
            else
            {
                data.m_anchorType = TIPS_ANCHOR_TYPE.LEFT;
            }
            // Every panel's background shares one callback, so a refill of any panel re-lays out
            // the whole stack.
            data.m_sprBg.onPostFill = OnCardTipsPostFillCallBack;
            data.SetData(strKey, dicKeyWords[strKey], vecScale, relativePos, fTargetWidth, fTargetHeight, vecOffset);
            m_listTips.Add(data);
        }

        TipsCardSkillData dataSkill = new TipsCardSkillData(trUIRoot.gameObject);
        if (bIsRight)
        {
            dataSkill.m_anchorType = TIPS_ANCHOR_TYPE.RIGHT;
        }
        else
        {
            dataSkill.m_anchorType = TIPS_ANCHOR_TYPE.LEFT;
        }
        dataSkill.m_sprBg.onPostFill = OnCardTipsPostFillCallBack;
        // 技能描述面板
        dataSkill.SetData(string.Empty, cardInfo.AlignDesc, vecScale, relativePos, fTargetWidth, fTargetHeight, vecOffset,cardInfo.STAR_PNG);
        m_listTips.Add(dataSkill);
    }

    /// <summary>
    /// Lays out every TipsCardSkillData in m_listTips as a single column. The first card tip found
    /// fixes the column: its x keeps the panel 20 pixels clear of the target's side plus
    /// vecOffset.x, and its y aligns the panel top with the target top, shifted by vecOffset.y.
    /// Each following panel reuses that x and is placed below the previous one.
    /// </summary>
    public void OnCardTipsPostFillCallBack(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        if (m_listTips == null)
        {
            return;
        }

        if (m_listTips.Count == 0)
        {
            return;
        }

        // A value of -1 for both marks that the column origin has not been computed yet; the
        // origin is taken from the first card tip only.
        float x = -1;
        float y = -1;
        for (int i = 0; i < m_listTips.Count; i++)
        {
            TipsData data = m_listTips[i];
            if (data == null)
            {
                continue;
            }
            TipsCardSkillData cardTipsData = data as TipsCardSkillData;
            if (cardTipsData == null)
            {
                continue;
            }

            if (x == -1 && y == -1)
            {
                if (cardTipsData.m_anchorType == TIPS_ANCHOR_TYPE.RIGHT)
                {
                    // Example for RIGHT with centred pivots: a target at x 0 with width 200, a
                    // panel width of 300 and no offset give x = (200 + 300) * 0.5 + 20 = 270. The
                    // panel's left edge at 120 then sits 20 pixels right of the target's right
                    // edge at 100.
                    x = (cardTipsData.m_fTargetWidth + cardTipsData.GetWidth()) * 0.5f + 20f + cardTipsData.m_targetRelativePos.x + cardTipsData.m_vecOffset.x;
                }
                else
                {
                    // For LEFT the spacing and offset are subtracted from the target x, so the
                    // left-side position is the mirror of the right-side one about the card's own
                    // centre.
                    x = cardTipsData.m_targetRelativePos.x - ((cardTipsData.m_fTargetWidth + cardTipsData.GetWidth()) * 0.5f + 20f + cardTipsData.m_vecOffset.x);
                }

                // Example: a target at y 0 with height 280, a panel height of 100 and no offset
                // give y = 0 - (100 - 280) * 0.5 = 90, which puts both top edges at 140.
                y = cardTipsData.m_targetRelativePos.y - ((cardTipsData.GetHeight() - cardTipsData.m_fTargetHeight) * 0.5f + cardTipsData.m_vecOffset.y);
            }

            cardTipsData.SetPos(new Vector3(x, y, 0f));
            // Steps down by this panel's height plus a 10 pixel gap. With a 100-pixel-high panel
            // at y 90, the next panel is placed at y -20.
            y -= cardTipsData.GetHeight()+10f;
        }
    }

    // 此处不做物品尺寸自适应
    public void ShowItemTips(ItemInfo itemInfo, GameObject tarObj = null, bool bfixed = false)
    {
        // Replaces open tips with one item panel. The target widget's size and centre are recorded
        // for placement; with no tarObj or no UIWidget, the centre stays at the origin and the
        // size at 0. bfixed chooses between placement by the panel's post-fill callback and no
        // repositioning with the Mask shown.
        Hide();

        if (itemInfo == null)
        {
            return;
        }

        Transform trUIRoot = GameObject.Find("/UI Root").transform;
        if (trUIRoot == null)
        {
            return;
        }

        Vector3 vecWorldCenter = new Vector3();
        float fTargetWidth = 0f;
        float fTargetHeight = 0f;
        UIWidget widget = tarObj != null ? tarObj.GetComponent<UIWidget>() : null;
        if (widget != null)
        {
            fTargetWidth = widget.width;
            fTargetHeight = widget.height;
            // UIWidget 的 worldCenter 永远是正确的，不受 UIRoot 的 pivot 影响
            vecWorldCenter = widget.worldCenter;
            vecWorldCenter.z = 0;
        }

        Vector3 vecScreenPos = UICamera.currentCamera.WorldToScreenPoint(vecWorldCenter);
        Vector3 relativePos = NGUIMath.ScreenToParentPixels(vecScreenPos, trUIRoot);

        TipsItemData data = new TipsItemData(trUIRoot.gameObject);
        // ItemTipsClick is passed in as the panel's close handler. Clicking the background, the
        // mask or a get-way link therefore ends in Hide.
        data.SetData(itemInfo, relativePos, fTargetWidth, fTargetHeight,ItemTipsClick,bfixed);
        m_listTips.Add(data);

    }

    // 物品隐藏超链接的回调
    private void ItemTipsClick()
    {
        Hide();
    }


    /// <summary>
    /// Destroys each tip's GameObject and leaves m_listTips as a new empty list. It does nothing
    /// when no tip is listed.
    /// </summary>
    public void Hide()
    {
        if (m_listTips == null)
        {
            return;
        }

        if (m_listTips.Count == 0)
        {
            return;
        }

        // Walking backward keeps the indices of unvisited entries valid while Remove shrinks the
        // list. Null entries are skipped and stay until the list is replaced below.
        for (int i = m_listTips.Count - 1; i >= 0; i--)
        {
            TipsData data = m_listTips[i];
            if (data == null)
            {
                continue;
            }
            data.Destroy();
            m_listTips.Remove(data);
        }

        // 清空成员变量，不知道为什么上面操作不能全部移除里面的成员
        m_listTips = new List<TipsData>();
    }

    /// <summary>
    /// Common state of one spawned tip: the instantiated object, the root it is parented to, and
    /// the target's root-relative centre, size and offset read by post-fill placement. Subclasses
    /// report their size from their background sprite.
    /// </summary>
    private abstract class TipsData
    {
        public GameObject m_objTips;
        public GameObject m_uiRoot;
        public TIPS_TYPE m_tipsType;
        public TIPS_ANCHOR_TYPE m_anchorType;
        public Vector3 m_targetRelativePos;
        public float m_fTargetWidth;
        public float m_fTargetHeight;
        public Vector2 m_vecOffset;

        public abstract float GetWidth();
        public abstract float GetHeight();

        /// <summary>
        /// Clearing the reference after destroying makes a second call do nothing.
        /// </summary>
        public void Destroy()
        {
            if (m_objTips != null)
            {
                GameObject.Destroy(m_objTips);
                m_objTips = null;
            }
        }

        /// <summary>
        /// Does nothing when instantiation failed or the prefab root has no UIPanel.
        /// </summary>
        public void SetDepth()
        {
            if (m_objTips == null)
            {
                return;
            }
            UIPanel panel = m_objTips.GetComponent<UIPanel>();
            if (panel != null)
                panel.depth = 310; // PopTips的优先级设置高于ChangeUI
        }
    }

    /// <summary>
    /// Plain text tip whose background is sized to its label. It is positioned once, inside
    /// SetData, rather than from a post-fill callback.
    /// </summary>
    private class TipsNormalData : TipsData
    {
        private UILabel m_labText;
        private UISprite m_sprBg;

        /// <summary>
        /// isChest shows the ChestBG sprite and hides BackBG, and the reverse otherwise. The sprite
        /// in use is forced active and becomes m_sprBg, which also supplies GetWidth and GetHeight.
        /// </summary>
        public TipsNormalData(GameObject uiRoot, bool isChest)
        {
            m_tipsType = TIPS_TYPE.TIPS_TYPE_NORMAL;
            m_uiRoot = uiRoot;
            if (m_uiRoot == null)
            {
                return;
            }
            m_objTips = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TipsUI/TemplateNormalTips")) as GameObject;
            if (m_objTips == null)
            {
                return;
            }
            m_objTips.transform.parent = m_uiRoot.transform;
            // Parked at local (1000, 1000) until SetData gives the real position; the other tip
            // classes start the same way.
            m_objTips.transform.localPosition = new Vector3(1000f, 1000f, 0);
            m_objTips.transform.localScale = Vector3.one;

            if (isChest)
            {
                m_sprBg = MGUtility.GetCompt<UISprite>(m_objTips, "ChestBG");
                MGUtility.GetObj(m_objTips, "BackBG").SetActive(false);
            }
            else
            {
                m_sprBg = MGUtility.GetCompt<UISprite>(m_objTips, "BackBG");
                MGUtility.GetObj(m_objTips, "ChestBG").SetActive(false);
            }

            m_sprBg.gameObject.SetActive(true);

            m_labText = MGUtility.GetCompt<UILabel>(m_objTips, "StrDesc");

            SetDepth();
        }

        public override float GetWidth()
        {
            return m_sprBg.localSize.x;
        }

        public override float GetHeight()
        {
            return m_sprBg.localSize.y;
        }

        /// <summary>
        /// The background is the label size plus 10 pixels on each axis, so a 120 x 24 label gives
        /// a 130 x 34 background. With a UIWidget target, vPos is ignored and the tip starts from
        /// the widget centre in root-relative pixels.
        /// </summary>
        public void SetData(string strDesc, GameObject tarObj, Vector3 vPos = default(Vector3), TIPS_ANCHOR_TYPE anchorType = TIPS_ANCHOR_TYPE.BOTTOM, Vector2 vecOffset = default(Vector2))
        {
            Vector3 vTargetPos = vPos;

            m_labText.text = strDesc;
            m_sprBg.width = m_labText.width + 10;
            m_sprBg.height = m_labText.height + 10;

            if (tarObj != null)
            {
                UIWidget widget = tarObj.GetComponent<UIWidget>();
                if (widget != null)  
                {
                    // worldCenter获取到的是屏幕坐标
                    Vector3 vecWorldCenter = UICamera.currentCamera.WorldToScreenPoint(widget.worldCenter);
                    // 屏幕坐标转换为 m_uiRoot 下的相对坐标
                    Vector3 relativePos = (Vector3)NGUIMath.ScreenToParentPixels(vecWorldCenter, m_uiRoot.transform);
                    vTargetPos = relativePos;
                    // Each offset is half the combined sizes plus the extra offset, so moving by
                    // it puts the tip edge to edge with the widget when pivots are centred.
                    // Example: a 100 x 40 widget, a 130 x 34 background, BOTTOM and zero offset
                    // move the tip down (40 + 34) * 0.5 = 37 pixels.
                    float xOffset = (widget.width + m_sprBg.width) * 0.5f + vecOffset.x;
                    float yOffset = (widget.height + m_sprBg.height) * 0.5f + vecOffset.y;
                    // Corner anchors apply both shifts. Each shift points away from the widget on
                    // its named side, so a positive vecOffset pushes the tip further out on every
                    // side.
                    switch (anchorType)
                    {
                        case TIPS_ANCHOR_TYPE.TOP_LEFT:
                            {
                                vTargetPos.x -= xOffset;
                                vTargetPos.y += yOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.TOP:
                            {
                                vTargetPos.y += yOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.TOP_RIGHT:
                            {
                                vTargetPos.x += xOffset;
                                vTargetPos.y += yOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.LEFT:
                            {
                                vTargetPos.x -= xOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.RIGHT:
                            {
                                vTargetPos.x += xOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.BOTTOM_LEFT:
                            {
                                vTargetPos.x -= xOffset;
                                vTargetPos.y -= yOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.BOTTOM:
                            {
                                vTargetPos.y -= yOffset;
                                break;
                            }
                        case TIPS_ANCHOR_TYPE.BOTTOM_RIGHT:
                            {
                                vTargetPos.x += xOffset;
                                vTargetPos.y -= yOffset;
                                break;
                            }
                    }
                }
            }
            m_objTips.transform.localPosition = vTargetPos;
            m_objTips.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// One keyword or description panel of a card tip. SetData only stores the target geometry and
    /// text; the manager's post-fill callback positions it through SetPos, and m_sprBg is public so
    /// the manager can attach that callback.
    /// </summary>
    private class TipsCardSkillData : TipsData
    {
        private UILabel m_labKey;
        private UILabel m_labText;

        private UITexture m_tex;

        public UISprite m_sprBg;

        public TipsCardSkillData(GameObject uiRoot)
        {
            m_tipsType = TIPS_TYPE.TIPS_TYPE_CARD_SKILL;
            m_uiRoot = uiRoot;
            if (m_uiRoot == null)
            {
                return;
            }
            m_objTips = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TipsUI/TemplateKeyWordTips")) as GameObject;
            if (m_objTips == null)
            {
                return;
            }
            m_objTips.transform.parent = m_uiRoot.transform;
            m_objTips.transform.localPosition = new Vector3(1000f, 1000f, 0);
            m_objTips.transform.localScale = Vector3.one;
            m_sprBg = MGUtility.GetCompt<UISprite>(m_objTips, "MainWidget/BackBG");
            m_labKey = MGUtility.GetCompt<UILabel>(m_objTips, "MainWidget/KeyWords");
            m_labText = MGUtility.GetCompt<UILabel>(m_objTips, "MainWidget/Tips");
            m_tex = MGUtility.GetCompt<UITexture>(m_objTips, "MainWidget/tex");
            SetDepth();
        }

        public override float GetWidth()
        {
            return m_sprBg.width;
        }

        public override float GetHeight()
        {
            return m_sprBg.height;
        }


        /// <summary>
        /// strKey fills the heading label and is empty for the description panel. A non-empty
        /// texPath loads a texture into m_tex; otherwise the texture is left as the prefab has it.
        /// vecScale scales the whole panel, while GetWidth and GetHeight report the background's
        /// own width and height.
        /// </summary>
        public void SetData(string strKey, string strDesc, Vector3 vecScale, Vector3 relativePos, float fWid, float fHei, Vector2 vecOffset,string texPath=null)
        {
            m_targetRelativePos = relativePos;
            m_vecOffset = vecOffset;
            m_fTargetWidth = fWid;
            m_fTargetHeight = fHei;
            m_labKey.text = strKey;
            m_labText.text = strDesc;

            if (!string.IsNullOrEmpty(texPath))
            {
                m_tex.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(texPath);
            }

            m_objTips.transform.localScale = vecScale;
        }

        public void SetPos(Vector3 vPos)
        {
            m_objTips.transform.localPosition = vPos;
        }
    }


    /// <summary>
    /// 道具提示
    /// </summary>
    private class TipsItemData : TipsData
    {
        private UISprite m_sprIconFrame;
        private UISprite m_sprIcon;
        private UISprite m_sprIconMask;
        private UISprite m_nameFram;
        private UILabel m_labName;
        private UILabel m_lab1;
        private UILabel m_lab2;
        private UILabel m_LabDesc;
        private UITexture m_mask;

        public UISprite m_sprBg;

        /// <summary>
        /// Close handler supplied by the manager. It runs on clicks on the mask or background, and
        /// after a get-way link enters a stage.
        /// </summary>
        private Action m_itemTipsClickHandle;

        /// <summary>
        /// Get-way link labels. SetData sets each filled label's object name to its stage ID, and
        /// OnItemGetWayClick reads it back.
        /// </summary>
        private List<UILabel> m_listLable=new List<UILabel>();

        /// <summary>
        /// Finds the prefab parts by path under MainWidget, hides the Mask, and routes clicks on
        /// the mask and background to OnItemTipsClick. Labels already in m_listLable are hidden and
        /// wired to OnItemGetWayClick; SetData shows the ones it fills.
        /// </summary>
        public TipsItemData(GameObject uiRoot)
        {
            m_tipsType = TIPS_TYPE.TIPS_TYPE_CARD_SKILL;
            m_uiRoot = uiRoot;
            if (m_uiRoot == null)
            {
                return;
            }
            m_objTips = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TipsUI/TemplateItemTips2")) as GameObject;
            if (m_objTips == null)
            {
                return;
            }
            m_objTips.transform.parent = m_uiRoot.transform;
            m_objTips.transform.localPosition = new Vector3(1000f, 1000f, 0);
            m_objTips.transform.localScale = Vector3.one;

            m_sprBg = MGUtility.GetCompt<UISprite>(m_objTips, "MainWidget/FrameWidget/BackBG");
            m_labName = MGUtility.GetCompt<UILabel>(m_objTips, "MainWidget/Name");
            m_lab1 = MGUtility.GetCompt<UILabel>(m_objTips, "MainWidget/Lab1");
            m_lab2 = MGUtility.GetCompt<UILabel>(m_objTips, "MainWidget/Lab2");
            m_LabDesc = MGUtility.GetCompt<UILabel>(m_objTips, "MainWidget/IntroduceLab");
            m_sprIconFrame = MGUtility.GetCompt<UISprite>(m_objTips, "MainWidget/IconFrame");
            m_sprIcon = MGUtility.GetCompt<UISprite>(m_objTips, "MainWidget/Icon");
            m_sprIconMask = MGUtility.GetCompt<UISprite>(m_objTips, "MainWidget/IconMask");
            m_nameFram = MGUtility.GetCompt<UISprite>(m_objTips, "MainWidget/FrameWidget/NameFrame");
            m_mask = MGUtility.GetCompt<UITexture>(m_objTips, "Mask");
            m_mask.gameObject.SetActive(false);

            for (int i = 0; i < m_listLable.Count; i++)
            {
                m_listLable[i].gameObject.SetActive(false);
                UIEventListener.Get(m_listLable[i].gameObject).onClick = OnItemGetWayClick;
            }


            UIEventListener.Get(m_mask.gameObject).onClick = OnItemTipsClick;
            UIEventListener.Get(m_sprBg.gameObject).onClick = OnItemTipsClick;

            SetDepth();
        }

        public override float GetWidth()
        {
            return m_sprBg.width;
        }

        public override float GetHeight()
        {
            return m_sprBg.height;
        }

        /// <summary>
        /// Non-fixed panels are placed by OnItemTipsPostFillCallBack each time the background
        /// fills. Fixed panels get no placement callback and show the Mask instead. The target
        /// geometry is stored either way.
        /// </summary>
        public void SetData(ItemInfo itemInfo, Vector3 relativePos, float fWidth, float fHeight,Action onClickHandle,bool bfixed)
        {
            m_itemTipsClickHandle = onClickHandle;

            if (!bfixed)
            {
                m_sprBg.onPostFill = OnItemTipsPostFillCallBack;
            }
            else
            {
                m_mask.gameObject.SetActive(true);
            }

            m_fTargetWidth = fWidth;
            m_fTargetHeight = fHeight;
            m_targetRelativePos = relativePos;

            if (itemInfo != null)
            {
                m_labName.text = itemInfo.strName;
                string strAtlas = itemInfo.strAtlas;


                // Both the icon frame and the name frame use the rarity number as their sprite
                // name; for example, rarity 3 selects sprite "3".
                m_sprIconFrame.spriteName = itemInfo.nRare.ToString();
                m_nameFram.spriteName = itemInfo.nRare.ToString();
                MGUtility.ChangeAtlas(m_sprIcon, strAtlas, itemInfo.strIcon);


                // Equipment takes attack, defence and description from the equipment config row
                // with the same ID, with the stat lines prefixed by messages 636 and 637. Other
                // items clear both stat lines and use the item's own description.
                if (itemInfo.itemType == ItemInfo.ITEM_TYPE.EQUIP)
                {
                    List<EquipInfo> listEquipInfo = StaticData.GetDataList<EquipInfo>(StaticData.DataType.DT_Equip_Config);
                    EquipInfo info = listEquipInfo.Find((EquipInfo _info) =>
                        {
                            return _info.nID == itemInfo.nID;
                        });

                    m_lab1.text = MessageManager.Instance.GetMessageInfo(636) + info.nAtk.ToString();
                    m_lab2.text = MessageManager.Instance.GetMessageInfo(637) + info.nDef.ToString();
                    m_LabDesc.text = info.strEduipDes;
                }
                else
                {
                    m_lab1.text = string.Empty;
                    m_lab2.text = string.Empty;
                    m_LabDesc.text = itemInfo.strDes;
                }

                // The icon mask is hidden first, so only chip items show it.
                m_sprIconMask.gameObject.SetActive(false);
                if (itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP)
                {
                    m_sprIconMask.gameObject.SetActive(true);
                }

                // 此处获得道具获得途径
                if (itemInfo.m_listGetWayBatID != null && itemInfo.m_listGetWayBatID.Count > 0 && m_listLable != null && m_listLable.Count > 0)
                {
                    List<BattleEnterInfo> listBattleEnter = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config);
                    // j counts filled labels while i walks the stage IDs, so skipped IDs leave no
                    // gaps. Example: IDs 0, 5 and 7 with two labels: 0 is skipped, 5 fills label 0
                    // and 7 fills label 1. The loop breaks at the next ID because j has reached
                    // the label count.
                    int j = 0;
                    for (int i = 0; i < itemInfo.m_listGetWayBatID.Count; i++)
                    {
                        if (j > m_listLable.Count - 1)
                        {
                            break;
                        }

                        int nStageID = (int)itemInfo.m_listGetWayBatID[i];

                        if (nStageID <= 0)
                        {
                            continue;
                        }

                        BattleEnterInfo info = listBattleEnter.Find((BattleEnterInfo _info) =>
                        {
                            return _info.nID == nStageID;
                        });
                        if (info == null)
                        {
                            continue;
                        }


                        m_listLable[j].text = "   " + info.strEnterName;
                        // The label's object name carries the stage ID so the click handler can
                        // recover it.
                        m_listLable[j].name = nStageID.ToString();
                        m_listLable[j].gameObject.SetActive(true);

                        j++;
                    }
                }
            }
            m_objTips.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        private void OnItemTipsClick(GameObject obj)
        {
            if (m_itemTipsClickHandle != null)
            {
                m_itemTipsClickHandle();
            }
        }

        /// <summary>
        /// Parses the stage ID back from the clicked label's name. It ignores non-positive IDs and
        /// IDs for which BattleEnterData has no entry info, enters the stage through
        /// LayoutBattlePVE, and then runs the close handler.
        /// </summary>
        private void OnItemGetWayClick(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            int nStageID = int.Parse(obj.name);
            if (nStageID <= 0)
            {
                return;
            }
            BattleEnterData enterdata = new BattleEnterData(nStageID);
            if (enterdata.m_enterInfo == null)
            {
                return;
            }

            LayoutBattlePVE.StageInterface(nStageID);

            if (m_itemTipsClickHandle != null)
            {
                m_itemTipsClickHandle();
            }
        }

        /// <summary>
        /// Places the panel up and to the right of the target by half the combined sizes plus
        /// offset, pulled back by fixed 95 and 120 pixel amounts, then shifts it left so its right
        /// edge is at most x 320. Example: target x 200, width 100 and background width 300 give x
        /// = 200 + 200 - 95 = 305. The right edge at 455 exceeds 320, so x becomes 305 - 135 = 170.
        /// </summary>
        private void OnItemTipsPostFillCallBack(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
        {
            float x;
            float y;
            float xOffset = (m_fTargetWidth + m_sprBg.width) * 0.5f + m_vecOffset.x;
            float yOffset = (m_fTargetHeight + m_sprBg.height) * 0.5f + m_vecOffset.y;

            x = m_targetRelativePos.x + xOffset - 95f;
			y = m_targetRelativePos.y + yOffset - 120f;


            if (x + m_sprBg.width / 2 > 320.0f)
            {
                x = x - (x + m_sprBg.width / 2 - 320f);
            }
            m_objTips.gameObject.transform.localPosition = new Vector3(x, y, 0f);

        }
    }

 }


/// <summary>
/// Holds one layout type from UIDefine and has no behaviour of its own.
/// </summary>
public class UIExecuteRecord
{
    public UIDefine.LAYOUT_TYPE m_layoutType;
}
