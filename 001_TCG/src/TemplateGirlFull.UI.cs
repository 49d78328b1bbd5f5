/*
 * Builds a card that shows one heroine's full-body portrait from a FavorHeroData record. Create
 * instantiates the prefab and stores the record, and OnSafeStart later reads it to set the
 * portrait, grey it while the hero is locked, pick the alignment star, show the lock label and
 * keep a face overlay in step with the record's level stream. Child widgets are found by path on
 * first access and cached by name as weak references. FillDepth restacks the root, portrait and
 * lock label above a given depth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using TCG;

[BindInterface(typeof(ITemplateGirlFull))]
public class TemplateGirlFull : TemplateBase
{
#region Fileds
    private FavorData.FavorHeroData data;
#endregion Fileds

#region PATH
    const string Icon_PATH = @"icon";
    const string LockLab_PATH = @"lockLab";
    const string TemplateGirlFullPrefab = @"Prefab/UI/TemplateUI/GALUI/TemplateGirlFull";
    const string STAR_PATH = @"Card/CardBg/Alignment/star";
#endregion PATH
    /// <summary>
    /// Maps a property name to a weak reference of the widget found for it, so a collected widget
    /// is looked up again rather than kept alive by the cache.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    
    public TemplateGirlFull() : base(UIDefine.UI_DEPTH.TEMPLATE){
  
    }
    
    public virtual Dictionary<string, WeakReference> componentCache{ get{ return _componentCache; }}
    
    public virtual UITexture Icon{ get { return searchComponent<UITexture>("Icon", Icon_PATH);} }
    public virtual UILabel LockLab{ get { return searchComponent<UILabel>("LockLab", LockLab_PATH);} }
    /// <summary>
    /// Reuses the cached widget unless the name has no entry or its target is null, and then finds
    /// it again under this transform and re-caches it; a path with no child gives a null from
    /// FindChild, so GetComponent throws.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component {
            UnityEngine.Object obj = null;
            WeakReference wr = null;
            componentCache.TryGetValue(name, out wr);
            if(object.Equals(null, wr) || object.Equals(null, wr.Target)) {
                obj = this.transform.FindChild(path).GetComponent<T>();
                wr = new WeakReference(obj);
                componentCache[name] = wr;
            } else {
                obj = (T)wr.Target;
            }            
            return (T)obj;
    }
    
    private GameObject searchComponent(string name, string path) {
            UnityEngine.Object obj = null;
            WeakReference wr = null;
            componentCache.TryGetValue(name, out wr);
            if(object.Equals(null, wr) || object.Equals(null, wr.Target)) {
                obj = this.transform.FindChild(path).gameObject;
                wr = new WeakReference(obj);
                componentCache[name] = wr;
            } else {
                obj = (GameObject)wr.Target;
            }            
            return (GameObject)obj;
    }
    
    /// <summary>
    /// Forwards a data module field and a responder to the base RespondData, aimed at the
    /// portrait's path.
    /// </summary>
    private void RespondData_Icon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder) {
            this.RespondData<UITexture>(Icon_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_LockLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) {
            this.RespondData<UILabel>(LockLab_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Reuses a TemplateGirlFull already on the prefab instance or adds one, then stores the record
    /// that OnSafeStart reads, so this is the way to get a populated card.
    /// </summary>
    public static TemplateGirlFull Create(FavorData.FavorHeroData model)
    {
        GameObject obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateGirlFullPrefab);
        GameObject attachedObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        var tpl = attachedObj.GetComponent<TemplateGirlFull>() ?? attachedObj.AddComponent<TemplateGirlFull>(); 
        tpl.data = model;
        return tpl;
    }

    protected override void OnSafeStart()
    {
        Icon.mainTexture = Singleton<GameDataManager>.Instance.LoadHeroTexture(data.curFavorHero.HeroCard.strFullBody);
        // A locked hero's portrait is drawn grey.
        Icon.Gray = !data.IsHeroUnlock;

        UITexture uitSprite = MGUtility.GetCompt<UITexture>(this.gameObject, "Star");
        // A hero missing from ms_heroDic gets no star: the star widget is hidden instead.
        if (StaticData.ms_heroDic.ContainsKey(data.curFavorHero.ID))
        {
            // The alignment value is appended to STAR_PATH, so an nMainAlign of 2 loads
            // "Card/CardBg/Alignment/star2".
            uitSprite.mainTexture = LoadTexture(STAR_PATH + StaticData.ms_heroDic[data.curFavorHero.ID].nMainAlign);
            uitSprite.MakePixelPerfect();
        }
        else
        {
            uitSprite.gameObject.SetActive(false);
        }

        var autoFace = Icon.GetComponent<TemplateAutoHeadFace>();
        autoFace.Rebind(data.curFavorHero.ID);

        LockLab.gameObject.SetActive(!data.IsHeroUnlock);
        // Keeps the lock label one depth above the portrait so it draws on top of it.
        LockLab.depth = Icon.depth + 1;

        var autoEmotion = Icon.GetComponent<TemplateAutoHeadFace>();
        // Runs on each level the stream publishes; the face is shown or hidden to match
        // hasFaceIcon, and when shown its texture is reloaded and resized before the face
        // component is rebound to the hero.
        data.ReactLv.SubscribePublish(lv =>
        {
            autoEmotion.m_Face.gameObject.SetActive(data.hasFaceIcon);
            if (data.hasFaceIcon)
            {
                autoEmotion.m_Face.mainTexture = Singleton<GameDataManager>.Instance.LoadHeroTexture(data.FaceIcon);
                autoEmotion.m_Face.MakePixelPerfect();
                autoEmotion.Rebind(data.curFavorHero.ID);
            }
        }).AddTo(Disposable);
    }

    /// <summary>
    /// Requires a UIWidget on the root; a rootDepth of 10 gives root 10, portrait 11 and lock label
    /// 12, the same one-step gap OnSafeStart keeps between portrait and label.
    /// </summary>
    public void FillDepth(int rootDepth)
    {
        this.transform.GetComponent<UIWidget>().depth = rootDepth;
        Icon.depth = rootDepth + 1;
        LockLab.depth = rootDepth + 2;
    }

    /// <summary>
    /// Returns null for a null or empty path instead of asking the loader.
    /// </summary>
    private Texture2D LoadTexture(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        return Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(path);
    }
}
