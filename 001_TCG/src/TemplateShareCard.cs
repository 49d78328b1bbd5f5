/*
 * Share dialog for a single card. Init fills the Card widget with the given card id and then asks
 * Prerender to capture BakeShareCamera as a SHARE_CARD image with the numbers 640 and 1136. Both
 * buttons destroy the dialog.
 */
using UnityEngine;

public class TemplateShareCard : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ShareUI/TemplateShareCard";

    public TemplateShareCard()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        RespondButtonClick("SavePicBtn", go =>
        {
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });

        RespondButtonClick("SharePicBtn", go =>
        {
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });
    }

    public void Init(int nShareCardID)
    {
        BaseArrayCard card = MGUtility.GetCompt<BaseArrayCard>(gameObject, "Card");
        // The card data is set before the capture call, so the card is in place when MakeCameraImg
        // runs.
        card.SetArrayCardData(nShareCardID, 0, false);

        Prerender.Instance.MakeCameraImg("BakeShareCamera", "/", GameDefine.SCREENSHOT_TYPE.SHARE_CARD.ToString(), 640, 1136);
    }
}
