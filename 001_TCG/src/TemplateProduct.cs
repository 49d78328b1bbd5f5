using UnityEngine;
using TCG;

/// <summary>
/// One gold product of the purchase screen: the gold it gives and its price in premium currency.
/// LayoutPurchase injects its GoldPurchaseModule; a click opens its detail, which buys it.
/// </summary>
public class TemplateProduct : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProduct";

    [InjectData]
    private GoldPurchaseModule goldPurchaseModule;

    public TemplateProduct()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateProduct Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<TemplateProduct>() ?? obj.AddComponent<TemplateProduct>();
    }

    protected override void OnSafeStart()
    {
        if (goldPurchaseModule == null)
        {
            return;
        }

        RespondData<UILabel>("ItemNun", goldPurchaseModule, "Gold", args =>
        {
            args.target.text = goldPurchaseModule.Gold.Value.ToString();
        });
        RespondData<UILabel>("CostGrid/Cost1/Money", goldPurchaseModule, "RMB", args =>
        {
            args.target.text = goldPurchaseModule.RMB.Value.ToString();
        });
        RespondButtonClick("Fram", go =>
        {
            TemplateProductDetail detail = TemplateProductDetail.Create();
            detail.transform.parent = GameObject.Find("/UI Root").transform;
            detail.transform.localScale = Vector3.one;
            detail.transform.localPosition = Vector3.zero;
            detail.Init(goldPurchaseModule);
        });
    }
}
