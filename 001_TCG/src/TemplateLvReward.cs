/*
 * Level reward popup bound to a LevelRewardModule: it titles the window with the level, lists each
 * reward in a grid and lets the player claim them. Create opens it through UIManager.Popup with
 * the given module. In OnSafeStart, button and data bindings keep the claim button's state, its
 * label and the icons' grey tint in step with CanRetrive and HasRetrive.
 */
using System;
using UnityEngine;
using TCG;

public class TemplateLvReward : TemplateBase
{

    private const string TemplateRewardUIPrefabPath = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";
    private const string RewardItemPrefab = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    public TemplateLvReward()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    LevelRewardModule m_levelRewardModule;

    public static TemplateLvReward Create(IDataModule module)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/MonthSign/TemplateLvReward");
        var window = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/MonthSign/TemplateLvReward", module);
        return window.GetComponent<TemplateLvReward>();
    }


    protected override void OnSafeStart()
    {
        // CheckAwardable is called before the title, grid and bindings read from the module.
        m_levelRewardModule.CheckAwardable();

        var titleLabel = MGUtility.GetCompt<UILabel>(gameObject, "Title/Label");
        titleLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(1903), m_levelRewardModule.Level);

        var grid = MGUtility.GetCompt<UIGrid>(gameObject, "Grid");
        // Each Rewards pair maps an item ID to a count. Each pair gets its own reward prefab at
        // 0.8 scale with the name label hidden, and Reposition lays them out after all are added.
        foreach (var pair in m_levelRewardModule.Rewards)
        {
            GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(RewardItemPrefab);
            GameObject templateObj = GameObject.Instantiate(prefab) as GameObject;

            var item = templateObj.GetComponent<TemplateRewardItem>();
            item.SetRewardAtt(new RewardItemData(pair.Key), true, pair.Value, true, string.Empty, false);

            grid.AddChild(item.transform);
            item.transform.localScale = Vector3.one * 0.8f;
            item.transform.localPosition = Vector3.zero;
            MGUtility.GetObj(item.gameObject, "MainWidget/NameLab").SetActive(false);
        }
        grid.Reposition();

        // Clicking requests the reward only while CanRetrive is true. An error code of 0 queues a
        // reward popup listing the module's Rewards.
        RespondButtonClick("getReward", btn => {
            if (m_levelRewardModule.CanRetrive.Value == true)
                Globals.Instance.m_AdvanceRewardMgr.GetLevelReward(errorCode => {
                    if (errorCode == 0)
                    {
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI, new System.Object[] { string.Empty, false, m_levelRewardModule.Rewards });
                    }
                });
        });

        // The claim button's collider and grey tint follow CanRetrive.
        RespondData<UISprite>("getReward", m_levelRewardModule, "CanRetrive", args =>
        {
            var canRetrive = m_levelRewardModule.CanRetrive.Value;
            args.target.collider.enabled = canRetrive;
            args.target.Gray = !canRetrive;
        });
        RespondData<UIGrid>("Grid", m_levelRewardModule, "HasRetrive", args =>
        {

            var getRewardButtonLabel = MGUtility.GetCompt<UILabel>(gameObject, "getReward/Label");
            getRewardButtonLabel.text = MessageManager.Instance.GetMessageInfo(1901);

            // While CanRetrive is not true, the label keeps message 1901 and the icons are left
            // unchanged. Otherwise the icons grey out and the label switches to 1902 when
            // HasRetrive is true.
            if (m_levelRewardModule.CanRetrive.Value != true)
            {
                return;
            }
            

            args.target.GetChildList().ForEach(child => {
                var icon = MGUtility.GetObj(child.gameObject, "MainWidget/RewardIcon");
                icon.GetComponent<UISprite>().Gray = (bool)args.updateData.Value;
            });
            getRewardButtonLabel.text = (bool)args.updateData.Value
                ? MessageManager.Instance.GetMessageInfo(1902)
                : MessageManager.Instance.GetMessageInfo(1901);


        });

    }
}
