/*
 * Opens the first top-up advertisement view and requests the first top-up reward. The view is
 * created from TemplateFirstTopUp and bound to the static first top-up entry with key 1, which is
 * also stored in advertiseModule.adveriseFirstTop.
 */
using UnityEngine;
using TCG;
using tcgNetwork;
/// <summary>
/// 广告管理类
/// </summary>
public class AdvertiseMgr
{
    public AdvertiseModule advertiseModule = new AdvertiseModule();
    /// <summary>
    /// 创建首冲界面
    /// </summary>
    public void CreateAdvertiseFirstTopUpUI()
    {
        advertiseModule.adveriseFirstTop = advertiseModule.adveriseFirstTops[1];
        var go = TemplateFirstTopUp.Create();
        Singleton<DataInjector>.Instance.Inject(go.gameObject, advertiseModule.adveriseFirstTop);
    }

    /// <summary>
    /// 领取首冲奖励
    /// </summary>
    public void GetFirstTopUpReward()
    {
        Singleton<NetSender>.Instance.C2S_FIRST_DEPOSIT();
    }

    public void GetFirstTopReward()
    {
    }
}
