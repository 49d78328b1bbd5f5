/*
 * Shows floating damage or healing numbers as UI effects over game objects. AddFightNum converts a
 * world position into the UI layer, instantiates the number prefab under the HurtNumPanel, picks
 * damage or cure sprites, and lays out up to three digit sprites through SetHurtNum. Each spawned
 * effect is wrapped in a FightNumData and kept in a list. Update, which has to be called regularly
 * from outside, removes entries whose animation has stopped, fires their callback and destroys
 * them. One shared instance is reached through Inatance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*伤害or 治疗数字特效
 */

public class FightNumManager
{
	const string HURT_PREFAB = "Prefab/Effect/Common/HurtNumEff";
	const string ATLAS_NAME = "HurtAtlas";
	/// <summary>
	/// WorldToUI reads this camera, so it has to be assigned before any conversion; AddFightNum
	/// assigns it on every call just before converting.
	/// </summary>
	public static Camera myUICamera;
	
	public enum NUM_TYPE
	{
		/// <summary>
		/// With this value neither switch in AddFightNum or SetHurtNum changes a sprite, and
		/// AddFightNum does not start the animation.
		/// </summary>
		NUM_TYPE_NONE,
		NUM_TYPE_DAMAGE,
		NUM_TYPE_CURE
	};
	
	/// <summary>
	/// Created lazily on the first read of Inatance and kept for the rest of the run.
	/// </summary>
	static FightNumManager sInstance = null;
	
	/// <summary>
	/// Effects still on screen; entries are appended by AddFightNum and removed only by Update.
	/// </summary>
	List<FightNumData> m_listFightNumData = new List<FightNumData>();
	
	private FightNumManager()
	{
	}
	
	public static FightNumManager Inatance
    {
		get
        {
            if (sInstance == null)
            {
                sInstance = new FightNumManager();
            }
            return sInstance;
        }
	}
	
	/*添加伤害治疗数字
	 * 
	 * @param nNum
	 * @param obj
	 */
	public void AddFightNum(int nNum,NUM_TYPE numType,GameObject obj,float depth = 1,float offsety = 0,float offsetx = 0 ,float offserz = 0,Action callBack = null)
	{
		if(null == obj)
		{
			return;
		}
		
		// The offsets are world units added to the target's current position, read once at call
		// time; the number does not follow the object afterwards.
		Vector3 vecPos = new Vector3(obj.transform.position.x + offsetx,obj.transform.position.y + offsety,obj.transform.position.z + offserz);
		// This overload always passes hideNumBg as false, so the background sprite is shown.
		AddFightNum(nNum,numType,vecPos,depth,callBack);
	}
		
	public void AddFightNum(int nNum,NUM_TYPE numType,Vector3 vecPosition,float depth = 1,Action callBack = null,bool hideNumBg = false)
	{
		// The camera is looked up by scene path on every call; its depth is overwritten with the
		// caller's value, and it is stored in myUICamera before WorldToUI, which depends on it.
		Camera temp = GameObject.Find("FightNumUILayer/Camera").GetComponent<Camera>();
		temp.depth = depth;
		myUICamera = temp;
		Vector3 vecPos = WorldToUI(vecPosition);
		
		//生成特效
		GameObject obj = UnityEngine.Object.Instantiate(GameDataManager.Instance.LoadObject<GameObject>(HURT_PREFAB)) as GameObject;
		if(null == obj)
		{
			return;
		}
		// The effect is parented first and then given the converted world position, so it appears
		// at the projected spot inside the panel.
		obj.transform.parent = GameObject.Find("FightNumUILayer/HurtNumPanel").transform;
		obj.transform.position = vecPos;
		obj.transform.localScale = new Vector3(1,1,1);
		obj.transform.name = "HurtNumEff";
		
		//动画
		Animation animation = obj.GetComponent<Animation>();

		//背景图片
		UISprite mainSpr = MGUtility.GetCompt<UISprite>(obj, "NumBg");
		//缩放
		mainSpr.transform.localScale = new Vector3(1,1,1);
        mainSpr.gameObject.SetActive(!hideNumBg);
		
		//伤害标记区域
		GameObject NumParent = MGUtility.GetObj(obj, "NumParent");

		//伤害标记图片
		UISprite Symbol = MGUtility.GetCompt<UISprite>(NumParent,"Symbol");
		
		// Damage sprites use the "0" name prefix and cure sprites use "1"; SetHurtNum follows the
		// same convention for the digits.
		switch(numType)
		{
		case NUM_TYPE.NUM_TYPE_DAMAGE:
		{
				MGUtility.ChangeAtlas(Symbol,ATLAS_NAME,"0sign",false);
				MGUtility.ChangeAtlas(mainSpr,ATLAS_NAME,"Shoushangtk",false);
				animation.Play();
		}break;
		case NUM_TYPE.NUM_TYPE_CURE:
		{
				MGUtility.ChangeAtlas(Symbol,ATLAS_NAME,"1sign",false);
				MGUtility.ChangeAtlas(mainSpr,ATLAS_NAME,"zhiliao",false);
				animation.Play();
		}break;
		default:break;
		}
		
		if(null == obj)
		{
			if(null != callBack)
			{
				callBack();
			}
			return;
		}
		
		UISprite Fspr = MGUtility.GetCompt<UISprite>(NumParent, "FNum");
		UISprite Sspr = MGUtility.GetCompt<UISprite>(NumParent, "SNum");
		UISprite Tspr = MGUtility.GetCompt<UISprite>(NumParent, "TNum");

		// Digit sprites are looked up by child name, so the prefab must contain FNum, SNum and
		// TNum under NumParent.
		SetHurtNum(NumParent,nNum,numType,Fspr,Sspr,Tspr);
		
		FightNumData data = new FightNumData();
		data.SetData(nNum,numType,obj,animation,vecPosition,callBack);
		// The tracked entry owns the spawned object and callback until Update finds its animation
		// stopped.
		m_listFightNumData.Add(data);
	}
	
	/// <summary>
	/// Projects the point to screen space through the main scene camera, then back into world space
	/// through the UI camera; z is zeroed so every number sits on one UI plane.
	/// </summary>
	public static Vector3 WorldToUI(Vector3 vec)
	{
		Vector3 vecScreen = Camera.main.WorldToScreenPoint(vec);	
		Vector3 vecWorld = myUICamera.ScreenToWorldPoint(vecScreen);
		vecWorld.z = 0;
		return vecWorld;
	}
	
	void SetHurtNum(GameObject obj,int nNum,NUM_TYPE numType,UISprite Fspr,UISprite SSpr,UISprite TSpr)
	{
		//分开个,十,百的数据
		int thirtdNum = Mathf.Abs(nNum / 100);
		// For nNum = 257 the parts are hundreds 2, tens 5, ones 7. Abs makes -257 show the same
		// digits, and the hundreds part keeps the whole quotient, so 1234 gives 12.
		int secondNum = Mathf.Abs(nNum / 10 % 10);
		int firstNum = Mathf.Abs(nNum % 10);
		int nOffest = 10;

		// Three digits are placed at x 0, two at x 10 and one at x 20, shifting NumParent right by
		// nOffest per missing digit. For 42, F shows 4, S shows 2, T is hidden and x is 10. Zero
		// falls to the last branch and shows a single 0.
		if(thirtdNum > 0)
		{
			obj.transform.localPosition = new Vector3(0,0,0);
			Fspr.enabled = true;
			SSpr.enabled = true;
			TSpr.enabled = true;

			switch(numType)
			{
			case NUM_TYPE.NUM_TYPE_DAMAGE:
			{
				MGUtility.ChangeAtlas(Fspr,ATLAS_NAME,"0" + thirtdNum.ToString(),false);
				MGUtility.ChangeAtlas(SSpr,ATLAS_NAME,"0" + secondNum.ToString(),false);
				MGUtility.ChangeAtlas(TSpr,ATLAS_NAME,"0" + firstNum.ToString(),false);
			}break;
			case NUM_TYPE.NUM_TYPE_CURE:
			{
				MGUtility.ChangeAtlas(Fspr,ATLAS_NAME,"1" + thirtdNum.ToString(),false);
				MGUtility.ChangeAtlas(SSpr,ATLAS_NAME,"1" + secondNum.ToString(),false);
				MGUtility.ChangeAtlas(TSpr,ATLAS_NAME,"1" + firstNum.ToString(),false);
			}break;
			default:break;	
			}
		}
		else if(thirtdNum == 0 && secondNum > 0)
		{
			obj.transform.localPosition = new Vector3(1 * nOffest,0,0);
			Fspr.enabled = true;
			SSpr.enabled = true;
			TSpr.enabled = false;
			
			switch(numType)
			{
			case NUM_TYPE.NUM_TYPE_DAMAGE:
			{
				MGUtility.ChangeAtlas(Fspr,ATLAS_NAME,"0" + secondNum.ToString(),false);
				MGUtility.ChangeAtlas(SSpr,ATLAS_NAME,"0" + firstNum.ToString(),false);
			}break;
			case NUM_TYPE.NUM_TYPE_CURE:
			{
				MGUtility.ChangeAtlas(Fspr,ATLAS_NAME,"1" + secondNum.ToString(),false);
				MGUtility.ChangeAtlas(SSpr,ATLAS_NAME,"1" + firstNum.ToString(),false);
			}break;
			default:break;	
			}
		}
		else
		{
			obj.transform.localPosition = new Vector3(2 * nOffest,0,0);
			Fspr.enabled = true;
			SSpr.enabled = false;
			TSpr.enabled = false;
			
			switch(numType)
			{
			case NUM_TYPE.NUM_TYPE_DAMAGE:
			{
				MGUtility.ChangeAtlas(Fspr,ATLAS_NAME,"0" + firstNum.ToString(),false);
			}break;
			case NUM_TYPE.NUM_TYPE_CURE:
			{
				MGUtility.ChangeAtlas(Fspr,ATLAS_NAME,"1" + firstNum.ToString(),false);
			}break;
			default:break;	
			}
		}
	}
		
	void SetNumData(GameObject objParent,int nNum,NUM_TYPE numType)
	{
		if(null == objParent)
		{
			return;
		}
		
		string  str = nNum.ToString();
		char[] chars = str.ToCharArray();
		int[] array = new int[chars.Length];
		for (int i=0; i<chars.Length; i++)
				array[i] = Convert.ToInt32(chars[i]); 
	}
	
	/// <summary>
	/// Must be driven from outside each frame; without it finished effects are never destroyed and
	/// their callbacks never run.
	/// </summary>
	public void Update()
	{
		if(null == m_listFightNumData || m_listFightNumData.Count == 0)
		{
			return;
		}
		
		// Iterates backwards so removing entry i does not shift the entries still to be visited.
		for(int i = m_listFightNumData.Count - 1;i >= 0;i--)
		{
			FightNumData data = m_listFightNumData[i];
			
			if(null == data)
			{
				continue;
			}
			
			//动画播放完毕,关闭
			if(null == data.m_animation || false == data.m_animation.isPlaying)
			{
				// Removed before the callback runs, so a callback that calls AddFightNum only
				// appends to the end, past the indices still left to visit.
				m_listFightNumData.Remove(data);
				
				data.OnCallBack();
				data.Destroy();
				
				data = null;
			}
		}
	}
}
