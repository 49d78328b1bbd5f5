/*
 * Fills a heroine summary panel whose child widgets sit at fixed paths under MainWidget. Each
 * widget property finds its child on first access and keeps it in a name-keyed dictionary of
 * strong references. ReInit writes every widget from one FavorHeroData record: portrait, optional
 * face overlay, background, level-up tip, level and experience bars, and the two experience
 * labels. The RespondData_ helpers only pair a widget path with a data field and responder and
 * pass them to the base RespondData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterface(typeof(ITemplateGirlView))]
public class TemplateGirlView : TemplateBase, ITemplateGirlView, IComBindExtension
{
#region PATH
    const string m_btn_PATH = @"MainWidget";
    const string m_BackIcon_PATH = @"MainWidget/HeroFram/BackIcon";
    const string m_HeroIcon_PATH = @"MainWidget/HeroFram/IconWidget/HeroIcon";
    const string m_HeroFace_PATH = @"MainWidget/HeroFram/IconWidget/HeroIcon/FaceIcon";
    const string m_HearthProgress_PATH = @"MainWidget/OtherWidget/OtherPanel/HeartWidget";
    const string m_HeartSlider_PATH = @"MainWidget/OtherWidget/OtherPanel/HeartSlider";
    const string m_TipIcon_PATH = @"MainWidget/OtherWidget/OtherPanel/TipIcon";
    const string m_NowExp_PATH = @"MainWidget/OtherWidget/OtherPanel/NowExp";
    const string m_NeedExp_PATH = @"MainWidget/OtherWidget/OtherPanel/NeedExp";
#endregion PATH
    /// <summary>
    /// Holds each found widget directly, keyed by the property's name; once stored, an entry is
    /// returned as is on every later access.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    
    public TemplateGirlView() : base(UIDefine.UI_DEPTH.TEMPLATE){
  
    }
    
    public virtual Dictionary<string, UnityEngine.Object> componentCache{ get{ return _componentCache; }}
    
    /// <summary>
    /// m_btn is the MainWidget GameObject itself, fetched through the non-generic lookup; the other
    /// properties fetch a component on their child.
    /// </summary>
    public virtual UnityEngine.GameObject m_btn{ get { return searchComponent("m_btn", m_btn_PATH);} }
    public virtual UITexture m_BackIcon{ get { return searchComponent<UITexture>("m_BackIcon", m_BackIcon_PATH);} }
    public virtual UITexture m_HeroIcon{ get { return searchComponent<UITexture>("m_HeroIcon", m_HeroIcon_PATH);} }
    public virtual UITexture m_HeroFace{ get { return searchComponent<UITexture>("m_HeroFace", m_HeroFace_PATH);} }
    public virtual UIProgressBar m_HearthProgress{ get { return searchComponent<UIProgressBar>("m_HearthProgress", m_HearthProgress_PATH);} }
    public virtual UIProgressBar m_HeartSlider{ get { return searchComponent<UIProgressBar>("m_HeartSlider", m_HeartSlider_PATH);} }
    public virtual UISprite m_TipIcon{ get { return searchComponent<UISprite>("m_TipIcon", m_TipIcon_PATH);} }
    public virtual UILabel m_NowExp{ get { return searchComponent<UILabel>("m_NowExp", m_NowExp_PATH);} }
    public virtual UILabel m_NeedExp{ get { return searchComponent<UILabel>("m_NeedExp", m_NeedExp_PATH);} }
    /// <summary>
    /// The lookup runs only when TryGetValue finds no entry and leaves obj null; a missing child
    /// path makes FindChild return null and GetComponent throw.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component {
            UnityEngine.Object obj = null;
            componentCache.TryGetValue(name, out obj);
            if(object.Equals(null, obj)) {
                obj = this.transform.FindChild(path).GetComponent<T>();
                componentCache[name] = obj;
            }            
            return (T)(object)obj;
    }
    
    /// <summary>
    /// Same caching as the generic lookup, but stores the child's GameObject rather than a
    /// component on it.
    /// </summary>
    private GameObject searchComponent(string name, string path) {
            UnityEngine.Object obj = null;
            componentCache.TryGetValue(name, out obj);
            if(object.Equals(null, obj)) {
                obj = this.transform.FindChild(path).gameObject;
                componentCache[name] = obj;
            }            
            return (GameObject)obj;
    }
    
    /// <summary>
    /// Each RespondData_ helper differs only in the widget path and component type it hands to the
    /// base RespondData.
    /// </summary>
    private void RespondData_BackIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder) {
            this.RespondData<UITexture>(m_BackIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_HeroIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder) {
            this.RespondData<UITexture>(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_HeroFace(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder) {
            this.RespondData<UITexture>(m_HeroFace_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_HearthProgress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder) {
            this.RespondData<UIProgressBar>(m_HearthProgress_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_HeartSlider(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder) {
            this.RespondData<UIProgressBar>(m_HeartSlider_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_TipIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) {
            this.RespondData<UISprite>(m_TipIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_NowExp(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) {
            this.RespondData<UILabel>(m_NowExp_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_NeedExp(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) {
            this.RespondData<UILabel>(m_NeedExp_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Can be called again on the same view to show another heroine; every widget is overwritten.
    /// </summary>
    public void ReInit(FavorData.FavorHeroData favorHeroData)
    {
        // The portrait path is the fixed folder plus the card's strFullBody name, and
        // MakePixelPerfect then resizes the widget to the new texture.
        m_HeroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + favorHeroData.curFavorHero.HeroCard.strFullBody);
        m_HeroIcon.MakePixelPerfect();

        // The face is turned on when the new data has one and off when it has none.
        if (favorHeroData.hasFaceIcon)
        {
            m_HeroFace.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + favorHeroData.FaceIcon);
            m_HeroFace.MakePixelPerfect();
            // Re-enabled here because an earlier call with no face may have left it disabled.
            m_HeroFace.enabled = true;
        }
        else
        {
            m_HeroFace.enabled = false;
        }
        // The portrait may carry no TemplateAutoHeadFace, so the rebind is skipped when the
        // component is absent.
        var autoFace = m_HeroIcon.GetComponent<TemplateAutoHeadFace>();
        if (autoFace != null)
        {
            autoFace.Rebind(favorHeroData.curFavorHero.ID);
        }

        // The background is keyed by the card's nID, so an nID of 5 loads "Opening/gal/back_5".
        m_BackIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Opening/gal/back_" + favorHeroData.curFavorHero.HeroCard.nID);
        // The tip is hidden through alpha 0 rather than by deactivating its object.
        m_TipIcon.alpha = favorHeroData.LevelUpable ? 1 : 0;
        // Each level fills a fifth of the bar: Lv 3 gives 0.6 and Lv 5 gives 1.0.
        m_HearthProgress.value = favorHeroData.Lv * 0.2f;
        m_HeartSlider.value = favorHeroData.ExpProgress;
        // The value is still written when there is no next level; only the slider's visibility
        // depends on hasNext.
        m_HeartSlider.gameObject.SetActive(favorHeroData.hasNext);
        // string.Concat turns the experience value into its text, so 120 is shown as "120".
        m_NowExp.text = string.Concat(favorHeroData.Exp);
        // NextExpRequire is already text and is shown unchanged.
        m_NeedExp.text = favorHeroData.NextExpRequire;
    }
}
