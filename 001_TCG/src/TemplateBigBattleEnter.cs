/*
 * Shows one stage entry point. OnSafeAwake caches the stage button, boss title and star frame, and
 * hides the last two. SetEnterInformation copies the enter data from the TemplateCommonBattleEnter
 * on the same object, reskins the stage button, shows the boss title when the stage id equals the
 * given boss id, and shows stars from m_starData. Callers must assign m_starData before calling
 * it. OnClickEnterPoint routes stage-button clicks to the caller's callback.
 */
using UnityEngine;



public class TemplateBigBattleEnter : TemplateBase {

	private const string ATLAS_NAME = "PVEAtlas1";

	

	private UISprite m_sprStageBg;

	

	private UISprite m_sprBossTitle;

	
	private UISprite m_sprStarReward;

	

	private UISprite[] m_sprStar = new UISprite[3];

	

	private GameObject m_obj;

	

	[HideInInspector]

	public BattleEnterData m_enterData;

	

	[HideInInspector]

	public StageStarData m_starData;

	

	private int m_nBossId;

	

	public TemplateBigBattleEnter() : base(UIDefine.UI_DEPTH.TEMPLATE)
	
	{
		
		
		
	}

	

	// Use this for initialization

	protected override void OnSafeAwake () {

		m_obj = gameObject;

		

		m_sprStageBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BtnStage");

		m_sprBossTitle = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BossTitle");

		m_sprStarReward = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/StarFrame");

		

		for(int i=0; i<3; i++)
		
		{
			
			m_sprStar[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/StarFrame/Star"+(i+1));
			
		}
		
		

		m_sprBossTitle.gameObject.SetActive(false);

		m_sprStarReward.gameObject.SetActive(false);

		

		Init ();	

	}

	
	

	private void Init()
	
	{
		
		m_sprStageBg.MakePixelPerfect();
		
	}

	

	public void SetEnterInformation(int nBossId)
	
	{
		var enterBtn =gameObject.GetComponent<TemplateCommonBattleEnter>().m_EnterData;
		m_enterData = enterBtn;
		
		m_nBossId = nBossId;
		
		

		MGUtility.ChangeAtlas(m_sprStageBg, m_enterData.m_enterInfo.strAtlasName, m_enterData.m_enterInfo.strSpriteName,false);
		


		// This only turns the title on and never hides it, so a non-boss stage relies on the
		// hidden state set in OnSafeAwake.
		if (m_enterData.m_nID == m_nBossId)
		
		{
			
			m_sprBossTitle.gameObject.SetActive(true);
			
		}

		

		if (null == m_starData)
		
		{
			
			m_sprStarReward.gameObject.SetActive(false);
			
		}
		
		else
		
		{
			
			m_sprStarReward.gameObject.SetActive(true);
			
			
			
			// For example, m_nStarNum 2 gives two xingji stars and one xingji2.
			for (int i=0; i<3; i++)
			
			{
				
				// Fills exactly as many stars as the star count.
				if ( i < m_starData.m_nStarNum )
				
				{
					
					MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "xingji",false);
					
				}
				
				else
				
				{
					
					MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "xingji2",false);
					
				}
				
			}
			
		}

	}

	

	public void OnClickEnterPoint(UIEventListener.VoidDelegate callback)
	
	{
		
		RespondButtonClick(m_sprStageBg.gameObject, callback);
		
	}

}
