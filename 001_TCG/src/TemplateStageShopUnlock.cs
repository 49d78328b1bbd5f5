using TCG;
using UnityEngine;

/// <summary>
/// A stage-unlock offer in the shop: the stage's picture, name and tips. A click opens its preview,
/// where it is bought. The grid cells the offer takes besides its own (ElementBlock) go with it.
/// </summary>
public class TemplateStageShopUnlock : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateStageShopUnlock";

    public GameObject[] ElementBlock;

    private IStageUnlockable m_model;

    public TemplateStageShopUnlock()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateStageShopUnlock Create(IStageUnlockable model)
    {
        TemplateStageShopUnlock stage = UITemplate<TemplateStageShopUnlock>.Create(PrefabPath);
        stage.m_model = model;
        return stage;
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UITexture>(gameObject, "StageIcon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(m_model.StageIcon);
        MGUtility.GetCompt<UILabel>(gameObject, "StageName").text = m_model.StageName;
        MGUtility.GetCompt<UILabel>(gameObject, "StageTips").text = m_model.StageTips;
        RespondButtonClick(go =>
        {
            TemplateShopStageUnlockPreview preview = TemplateShopStageUnlockPreview.Create(m_model);
            Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), preview.gameObject);
            preview.SetParentDepth(m_nDepth + 1);
            preview.Init();
        });
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        if (ElementBlock != null)
        {
            foreach (GameObject block in ElementBlock)
            {
                if (block != null)
                {
                    Destroy(block);
                }
            }
        }
    }
}
