/*
 * Popup listing owned equipment that can replace a hero's item in one slot. SetEquipList shows the
 * current item, if there is one, then adds an entry for each owned equip of the requested type
 * that the hero may use. Clicking an entry's name passes its type and id to
 * LayoutArrayCard.ChangeEquip and closes the popup; the return button and the mask also close it.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class TemplateEquipList : TemplateBase
{
    private GameObject m_obj;
    private UIGrid m_equipgrid;
    private GameObject m_backbtn;
    private GameObject m_balckback;

    /// <summary>
    /// Prefab loaded in OnSafeAwake and instantiated once for each listed equip.
    /// </summary>
    private GameObject equipInChoose; 

    public TemplateEquipList() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {

        MGUtility.GetCompt<UILabel>(this.gameObject, "Title/Label").text = MessageManager.Instance.GetMessageInfo(4300);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Title2/Label").text = MessageManager.Instance.GetMessageInfo(4301);
        m_obj = gameObject;
        m_equipgrid = MGUtility.GetCompt<UIGrid>(m_obj, "EqListScrollview/EqListGrid");
        m_backbtn = MGUtility.GetObj(m_obj, "ReturnBtn");
        m_balckback = MGUtility.GetObj(m_obj, "BlackMask");

        equipInChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateEquip");

        RespondButtonClick(m_backbtn, CloseWindow);
        RespondButtonClick(m_balckback, CloseWindow);
    }

    /// <summary>
    /// Alignment indexes the element config list directly. strHeroID is matched by whole ids, so
    /// hero 1 does not match a list containing only "12".
    /// </summary>
    private bool canUseAlignment(int heroId,int Alignment)
    {
        // The List indexer throws ArgumentOutOfRangeException when Alignment is outside the config
        // list.
        ElementInfo info = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[Alignment] ;
        // The lookarounds allow any non-digit separator, so hero 12 matches "3,12".
        return Regex.IsMatch(info.strHeroID, "(?<!\\d)" + Regex.Escape(heroId.ToString()) + "(?!\\d)");
    }

    /// <summary>
    /// Destroys the whole popup whatever object is passed, so an entry click that passes its own
    /// entry still closes everything.
    /// </summary>
    private void CloseWindow(GameObject obj)
    {
        if (m_obj != null)
        {
            DestroyImmediate(m_obj);
        }
    }

    /// <summary>
    /// haveequipid -1 means the slot is empty and leaves Option1 untouched; type is compared with
    /// each equip's nEquipType.
    /// </summary>
    public void SetEquipList(int heroId, int type,int haveequipid)
    {
        if (haveequipid != -1)
        {
            // Both dictionary lookups throw KeyNotFoundException if haveequipid is missing from a
            // table.
            ItemInfo _itemInfo = StaticData.ms_itemInfoDic[haveequipid];
            EquipInfo _equipInfo = StaticData.ms_equipDic[haveequipid];

            UISprite icon = MGUtility.GetCompt<UISprite>(m_obj, "Option1/Icon");
            MGUtility.ChangeAtlas(icon, _itemInfo.strAtlas, _itemInfo.strIcon, false);

            UILabel namelable = MGUtility.GetCompt<UILabel>(m_obj, "Option1/Label");
            namelable.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_itemInfo.nRare) + _itemInfo.strName;

            UILabel desLable = MGUtility.GetCompt<UILabel>(m_obj, "Option1/Label2");
            desLable.text = _equipInfo.strEduipDes;

        }

        
        // For each owned equip, skips the equipped id, then other slot types, then alignments the
        // hero cannot use.
        foreach (int equipId in Globals.Instance.m_Items.AllEquip)
        {
            
            if (haveequipid == equipId)
            {
                continue;
            }
            EquipInfo equipconfig = StaticData.ms_equipDic[equipId];
            if (equipconfig.nEquipType != type)
            {
                continue;
            }

            if( !canUseAlignment(heroId,equipconfig.nAlignment))
            {
                continue;
            }

            GameObject obj = Instantiate(equipInChoose) as GameObject;
            setEquipInfo(obj, equipId);
            m_equipgrid.AddChild(obj.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            // equipconfig is declared inside the loop, so each handler sends its own type and id;
            // the listener sits on the EqName child.
            UIEventListener eventListener = MGUtility.GetObj(obj, "EqName").AddComponent<UIEventListener>();
            eventListener.onClick = delegate (GameObject go) 
            {
                LayoutArrayCard layoutArrayCard = UIManager.Instance.FindUI<LayoutArrayCard>();
                layoutArrayCard.ChangeEquip(equipconfig.nEquipType, equipconfig.nID);
                CloseWindow(obj);
            };
        }
    }

    /// <summary>
    /// Fills one entry with a rarity-colored name, icon and description, and names both frame
    /// sprites by the rarity number, so rarity 3 selects sprite "3".
    /// </summary>
    private void setEquipInfo(GameObject heroEqiup,int equipId)
    {
        EquipInfo _equipInfo = StaticData.ms_equipDic[equipId];
        ItemInfo _itemInfo = StaticData.ms_itemInfoDic[equipId];
        UILabel equipNameLabel = MGUtility.GetCompt<UILabel>(heroEqiup, "EqName/EqNameLabel");
        equipNameLabel.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_itemInfo.nRare) + _itemInfo.strName;
        UISprite eqlImage = MGUtility.GetCompt<UISprite>(heroEqiup, "EqlImageFram/EqImage");
        MGUtility.ChangeAtlas(eqlImage, _itemInfo.strAtlas, _itemInfo.strIcon, false);
        UILabel equipEffectLabel = MGUtility.GetCompt<UILabel>(heroEqiup, "EqName/EqEffectLabel");
        equipEffectLabel.text = _equipInfo.strEduipDes;
        UISprite equipNameRare = MGUtility.GetCompt<UISprite>(heroEqiup, "EqName/NamecRare");
        UISprite equipEqlImageRare = MGUtility.GetCompt<UISprite>(heroEqiup, "EqlImageFram");
        equipNameRare.spriteName = _itemInfo.nRare.ToString();
        equipEqlImageRare.spriteName = _itemInfo.nRare.ToString();


    }

}
