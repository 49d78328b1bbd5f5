/*
 * Shows one equipment slot's icon and can make the slot clickable, so that a click opens an
 * equipment list popup for the slot's equip type and then reports the equip ID to a callback.
 * Awake caches the click listener and the BoxCollider, so SetItemData must run after it.
 * SetItemData fills the icon from the item and equip config tables and then either wires the click
 * or disables the collider.
 */
using UnityEngine;
using System;
using TCG;

public class EquipComponent : MonoBehaviour
{
    private GameObject m_obj;

    //-------------------------------
    private int heroId = -1;
    private int equipId=-1;
    UIEventListener clickedCheck;
    Collider clickCollider;
    //-------------------------------
    public Action<int> OnClickEquip;
    #region unity lifecycle
    void Awake()
    {
        m_obj = this.gameObject;


        clickedCheck = UIEventListener.Get(m_obj);
        clickCollider = GetComponent<BoxCollider>();
    }


    // Use this for initialization
    void Start()
    {

    }

    #endregion
    public void SetItemData(int equipId,int heroId = -1, bool needTrigger = false,Action<int> finishAction = null)
    {
        this.heroId = heroId;
        this.equipId = equipId;
        if (this.equipId == -1)
            return;
        ItemInfo iteminfo = null;

        iteminfo = StaticData.ms_itemInfoDic[this.equipId];

        EquipInfo equipConfig = null;
        equipConfig=StaticData.ms_equipDic[this.equipId];
        
        UISprite icon = MGUtility.GetCompt<UISprite>(m_obj, "equipIcon");
        MGUtility.ChangeAtlas(icon, iteminfo.strAtlas, iteminfo.strIcon, false);

        icon.Invalidate(true);

        OnClickEquip = finishAction;

        // 1. 设置点击可触发弹出装备列表
        if (needTrigger)
        {
            clickCollider.enabled = true;
            // 响应点击
            clickedCheck.onClick = (go) =>
            {
                // The popup opens before the callback runs. Both read the fields at click time, so
                // a later SetItemData changes what the click sends.
                OpenEquipList(equipConfig.nEquipType);
                if (OnClickEquip != null)
                    OnClickEquip(this.equipId);
            };
        }
        else
        {
            clickCollider.enabled = false;
        }




    }
    private void OpenEquipList(int equiptype)
    {
        GameObject ui = Singleton<UIManager>.Instance.Popup("Prefab/TemplateEquipList");
        if (ui != null)
        {
            Singleton<UIManager>.Instance.SetCurPopupWindow(ui);
            // The popup is parented under the scene object named LayoutArrayCard.
            Singleton<UIManager>.Instance.Attach(GameObject.Find("LayoutArrayCard"), ui);
            TemplateEquipList equiplist = ui.GetComponent<TemplateEquipList>();
            equiplist.SetEquipList(heroId, equiptype, equipId);
        }
    }
    void OnDestroy()
    {
        OnClickEquip = null;
    }


}
