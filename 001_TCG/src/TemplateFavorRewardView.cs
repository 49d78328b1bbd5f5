/*
 * Builds a panel listing a hero's favor rewards. Create instantiates the prefab and returns its
 * component. ReInit adds one reward row for each level that has rewards, marking levels at or
 * below the current favor level as received, asks the grid to lay itself out and makes the
 * background close the panel. The bound child objects are read through the extension class, which
 * gets this object as its argument.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using TCG;
using DG.Tweening;

public class TemplateFavorRewardView : TemplateBase, IComBindExtension
{

    const string TemplateFavorRewardViewPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardView";

    /// <summary>
    /// Exposed through componentCache for the IComBindExtension interface.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    public TemplateFavorRewardView() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }


    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get
        {
            return _componentCache;
        }
    }


    [BindTargetAttribute("BlackBg")]
    private GameObject m_BlackBg
    {
        get
        {
            return TemplateFavorRewardView_ComExt.m_BlackBg(this);
        }
    }

    [BindTargetAttribute("GalScrollView/RewardViewGrid")]
    private UIGrid m_RewardViewGridList
    {
        get
        {
            return TemplateFavorRewardView_ComExt.m_RewardViewGridList(this);
        }
    }



    /// <summary>
    /// The new object has no parent; the caller places it.
    /// </summary>
    public static TemplateFavorRewardView Create()
    {
        GameObject temObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFavorRewardViewPath);

        GameObject go = Instantiate(temObject) as GameObject;
        TemplateFavorRewardView newTemplate = go.GetComponent<TemplateFavorRewardView>();

        return newTemplate;
    }

    public void ReInit(FavorData.FavorHeroData favorHeroData)
    {
        foreach (KeyValuePair<int, List<FavorInfo.FavorHero.Reward>> rewardList in favorHeroData.AllRewardOfCurrentHero)
        {
            if (rewardList.Value.Count > 0)
            {
                // For example, with favor level 3, reward levels 1 to 3 are marked received and
                // level 4 is not.
                bool bReceived = (rewardList.Key <= favorHeroData.Lv);

                TemplateFavorRewardList temFavorRewardList = TemplateFavorRewardList.Create();
                temFavorRewardList.ReInit(favorHeroData, rewardList.Value, rewardList.Key, bReceived);

                m_RewardViewGridList.AddChild(temFavorRewardList.transform);
                // Position and scale are reset after AddChild, so each row keeps the grid's
                // coordinate space.
                temFavorRewardList.transform.localPosition = Vector3.zero;
                temFavorRewardList.transform.localScale = Vector3.one;
            }
        }

        // repositionNow makes the grid lay out its children on its next update instead of
        // immediately.
        m_RewardViewGridList.repositionNow = true;

        // Tapping the dark background closes the panel.
        RespondButtonClick(m_BlackBg, OnCloseClick);
    }
}
