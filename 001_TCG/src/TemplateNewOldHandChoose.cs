/*
 * Popup asking whether the player is new. The new-hand button and the confirm widget's skip button
 * call SetNewOldPlayer(true). The old-hand button swaps the main widget for a confirm widget,
 * whose yes button calls SetNewOldPlayer(false). Each final choice destroys the popup through
 * GameDataManager.
 */
using UnityEngine;

public class TemplateNewOldHandChoose : TemplateBase
{

    public TemplateNewOldHandChoose() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateNewOldHandChoose";

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NewHandBtn/Label").text = MessageManager.Instance.GetMessageInfo(8800);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TitleLabel").text = MessageManager.Instance.GetMessageInfo(8801);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Intrduce").text = MessageManager.Instance.GetMessageInfo(8802);

        // The confirm widget stays hidden until the old-hand button is pressed.
        MGUtility.GetObj(gameObject, "CheckWidget").SetActive(false);

        this.RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/NewHandBtn"), delegate(GameObject obj) {
            Singleton<TeachManager>.Instance.SetNewOldPlayer(true);
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });

        this.RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/OldHandBtn"), delegate(GameObject obj) {
            MGUtility.GetObj(gameObject, "MainWidget").SetActive(false);
            MGUtility.GetObj(gameObject, "CheckWidget").SetActive(true);
        });

        this.RespondButtonClick(MGUtility.GetObj(gameObject, "CheckWidget/YesBtn"), delegate(GameObject obj) {
            Singleton<TeachManager>.Instance.SetNewOldPlayer(false);
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });

        // Declining the confirmation records the player as new, the same as the new-hand button.
        this.RespondButtonClick(MGUtility.GetObj(gameObject, "CheckWidget/NoSkipdBtn"), delegate(GameObject obj) {
            Singleton<TeachManager>.Instance.SetNewOldPlayer(true);
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        });
    }
}
