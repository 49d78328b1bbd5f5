/*
 * Plays the reveal animation for a newly gained hero or card inside one popup. HeroGet clones a
 * card prefab into the hero widget, starts its animator and sound, and plays the hero's voice.
 * BuildGet switches to the card widget, shows only the card's two texture children filled from a
 * prerendered texture, and adds a spine widget. Both methods disable the Background collider while
 * animating and turn it back on from a coroutine once the animation ends. Textures from
 * CreateCardTex are kept in BuildTexture and released on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

//卡牌的特效播放
//两种动画一个卡片的
public class TemplateGetHeroOrCard : TemplateBase
{
	GameObject m_obj;
	GameObject m_GetheroWidget;
	GameObject m_CardPath;
	GameObject m_CardSpinePath;
	GameObject m_GetBuildWidget;
	
	Animator m_GetHeroAni;
	Animator m_GetBuildAni;

	/// <summary>
	/// Every texture returned by Prerender.CreateCardTex is stored here so that OnSafeDestroy can
	/// release it; the list gains one entry per finished render.
	/// </summary>
	List<Texture> BuildTexture = new List<Texture> ();
	#region Unity lifecircle
	public TemplateGetHeroOrCard() : base(UIDefine.UI_DEPTH.TEMPLATE){ }
	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
		m_GetheroWidget = MGUtility.GetObj(m_obj,"MainWidget/GetHeroWidget");
		m_CardPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
		m_GetHeroAni = MGUtility.GetCompt<Animator>(m_obj,"MainWidget/GetHeroWidget");
		m_CardSpinePath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/ArraySpineWidget");
		m_GetBuildWidget = MGUtility.GetObj(m_obj,"MainWidget/GetCardWidget");
		MGUtility.GetCompt<UILabel> (gameObject,"MainWidget/GetHeroWidget/IntroLabel").text = MessageManager.Instance.GetMessageInfo(4603);
	}

	protected override void OnSafeDestroy(){
		for (int i =0; i<BuildTexture.Count; i++) {
			Prerender.ReleaseTexture (BuildTexture[i]);
		}
	}
		
	public void HeroGet(int heroid)
	{
		// Fallback card id, used when heroid has no entry in ms_heroDic or maps to null.
		int cardId = 19000;
		HeroInfo heroInfo;
		StaticData.ms_heroDic.TryGetValue(heroid, out heroInfo);
		if (heroInfo != null) {
			cardId = heroInfo.nHeroCardId;
		}
			
		GameObject cardObj = Instantiate(m_CardPath) as GameObject;
		cardObj.name = m_CardPath.name;
		if(cardObj.GetComponent<Collider>()!=null) cardObj.GetComponent<Collider>().enabled = false;
		BaseArrayCard cardView = cardObj.GetComponent<BaseArrayCard>();
		cardView.SetArrayCardData(cardId);
		cardObj.transform.parent = m_GetheroWidget.transform;
		cardObj.transform.localPosition = Vector3.zero;
		cardObj.transform.localScale = Vector3.one;
		cardObj.transform.localRotation = new Quaternion(0,0,0,0);
		cardObj.name = "TemplateBaseArrayCard";
		// Background stays unclickable until the coroutine below sees the animation finish.
		MGUtility.GetCompt<Collider>(m_obj,"Background").enabled = false;
	
		m_GetHeroAni.enabled = true;
		m_GetHeroAni.Rebind ();
		// The animator is rebound before its parameters are set, so each call starts from its
		// initial state.
		Singleton<SoundManager>.Instance.PlaySFXWithAnim (m_GetHeroAni, "State", 5, true);
		Singleton<SoundManager>.Instance.PlayCV(heroid, "HeroGet");
		StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(m_GetHeroAni, ()=>{
			MGUtility.GetCompt<Collider>(m_obj,"Background").enabled = true;
		}));
	}
	
	public void BuildGet(int cardid)
	{
		m_GetheroWidget.SetActive(false);
		m_GetBuildWidget.SetActive(true);
		CardInfo info = null;
		StaticData.ms_cardConfigDic.TryGetValue (cardid, out info);
		// An id missing from ms_cardConfigDic destroys the whole popup at once, after the widget
		// switch above has already happened.
		if (info == null) {
			DestroyImmediate (m_obj);
			return;
		}
		
		GameObject cardObj = Instantiate(m_CardPath) as GameObject;
		if(cardObj.GetComponent<Collider>()!=null) cardObj.GetComponent<Collider>().enabled = false;
		BaseArrayCard cardView = cardObj.GetComponent<BaseArrayCard>();
		
		// All children of the clone are hidden, so only the two texture children remain visible,
		// enlarged to 1.15.
		foreach(Transform child in cardObj.transform)
		{
			child.gameObject.SetActive(false);
		}
		MGUtility.GetObj(cardObj,"Texture0").SetActive(true);
		MGUtility.GetObj(cardObj,"Texture0").transform.localScale = Vector3.one*1.15f;
		MGUtility.GetObj(cardObj,"Texture1").SetActive(true);
		MGUtility.GetObj(cardObj,"Texture1").transform.localScale = Vector3.one*1.15f;
		CreateCardTex(MGUtility.GetObj(cardObj,"Texture0"),MGUtility.GetObj(cardObj,"Texture1"),cardid);
		cardObj.transform.parent = m_GetBuildWidget.transform;
		cardObj.transform.localPosition = Vector3.zero;
		cardObj.transform.localScale = Vector3.one;
		cardObj.transform.localRotation = new Quaternion(0,0,0,0);
		cardObj.name = "TemplateBaseArrayCard";

		GameObject cardSpine = Instantiate(m_CardSpinePath)  as GameObject;
		cardSpine.transform.parent = cardObj.transform;
		cardSpine.transform.name = "SpineWidget";
		cardSpine.transform.localPosition = Vector3.zero;
		cardSpine.transform.localScale = Vector3.one;

		m_GetBuildAni = cardObj.GetComponent<Animator> ();
		MGUtility.GetCompt<Collider>(m_obj,"Background").enabled = false;
		
		m_GetBuildAni.enabled = true;
		m_GetBuildAni.Rebind();
		// HaveCard is true when the user already owns at least one copy, and State then receives
		// the card's rarity.
		Singleton<SoundManager>.Instance.PlaySFXWithAnim (m_GetBuildAni, "HaveCard", Globals.Instance.m_userCardGroupData.GetCardNum (cardid) > 0 ? true : false);
		Singleton<SoundManager>.Instance.PlaySFXWithAnim (m_GetBuildAni, "State", info.nRare, true);
		// Unlike HeroGet, this call passes the name "END" to the tracer that detects completion.
		StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(m_GetBuildAni, "END", ()=>{
			MGUtility.GetCompt<Collider>(m_obj,"Background").enabled = true;
		}));
	}

	void CreateCardTex(GameObject obj,GameObject obj2,int cardId,System.Action callback = null){
		// Each non-null target gets the 512 render, and the callback runs once per non-null
		// target, so up to twice. The texture is still recorded when both targets are null.
		Prerender.CreateCardTex(cardId, 512,(Texture tex)=>{
			if (obj != null) {
				obj.GetComponent<UITexture> ().mainTexture = tex;
				obj.GetComponent<UITexture> ().MakePixelPerfect ();
				if (callback != null) {
					callback ();
				}
			}
			if (obj2 != null) {
				obj2.GetComponent<UITexture> ().mainTexture = tex;
				obj2.GetComponent<UITexture> ().MakePixelPerfect ();
				if (callback != null) {
				callback ();
				}
			}
			BuildTexture.Add (tex);
		});
	}
	#endregion
}
