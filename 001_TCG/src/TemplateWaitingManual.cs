/*
 * Singleton with the same show, hide and timed-lock behaviour as TemplateWaiting, but with its own
 * overlay, flag and timer, so the two never share state even though both load the TemplateWaiting
 * prefab at panel depth 340. OnShowWaiting creates the overlay lazily under /UI Root and updates
 * its label and background. While locked, hide calls are ignored, and only UnLock removes the
 * overlay, whether called directly or by the DelayUnLock coroutine running on Globals.Instance.
 */
using System;
using System.Collections;
using UnityEngine;
public class TemplateWaitingManual : Singleton<TemplateWaitingManual>
{
	private GameObject m_objWaitng;
	private bool m_bIsLockScreen;
	private Coroutine m_coUnLock;
	private void Awake()
	{
		this.m_objWaitng = null;
		this.m_bIsLockScreen = false;
	}
	private void Start()
	{
	}
	public void OnShowWaiting(bool isShow = true, string strContent = "", bool isHideBg = true, bool bIsLockScreen = false, float fLockTime = 0f)
	{
		if (isShow)
		{
			if (this.m_objWaitng == null)
			{
				this.m_objWaitng = (UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateWaiting")) as GameObject);
				Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), this.m_objWaitng);
				UIPanel component = this.m_objWaitng.GetComponent<UIPanel>();
				if (component != null)
				{
					component.depth = 340;
				}
				// Cleared on creation only, so a later empty strContent leaves the earlier text in
				// place.
				MGUtility.GetCompt<UILabel>(this.m_objWaitng, "MainWidget/Label").text = string.Empty;
			}
			if (this.m_objWaitng != null)
			{
				if (!string.IsNullOrEmpty(strContent))
				{
					MGUtility.GetCompt<UILabel>(this.m_objWaitng, "MainWidget/Label").text = strContent;
				}
				// Once locked, further lock requests are ignored, so the first fLockTime decides
				// when the timer fires.
				if (bIsLockScreen && !this.m_bIsLockScreen)
				{
					this.m_bIsLockScreen = bIsLockScreen;
					this.m_coUnLock = Globals.Instance.StartCoroutine(this.DelayUnLock(fLockTime));
					MGUtility.GetObj(this.m_objWaitng, "MainWidget/Background").SetActive(true);
					// The background and its collider are forced on for the whole lock, whatever
					// isHideBg says.
					MGUtility.GetCompt<BoxCollider>(this.m_objWaitng, "MainWidget/Background").enabled = true;
				}
				if (!this.m_bIsLockScreen)
				{
					// Outside a lock, background visibility follows !isHideBg on every call.
					MGUtility.GetObj(this.m_objWaitng, "MainWidget/Background").SetActive(!isHideBg);
				}
			}
		}
		else if (!this.m_bIsLockScreen)
		{
			if (this.m_objWaitng != null)
			{
				// DestroyImmediate removes the overlay in the same frame, so the next show call
				// builds a fresh one.
				UnityEngine.Object.DestroyImmediate(this.m_objWaitng);
			}
			this.m_objWaitng = null;
		}
	}
	private IEnumerator DelayUnLock(float second)
	{
		yield return new WaitForSeconds(second);
		// Nulled first, so that UnLock does not stop the coroutine that is running it.
		this.m_coUnLock = null;
		this.UnLock();
		yield break;
	}
	/// <summary>
	/// Does nothing when not locked; a manual unlock stops the pending timer, so it cannot cut a
	/// later lock short.
	/// </summary>
	public void UnLock()
	{
		if (this.m_bIsLockScreen)
		{
			this.m_bIsLockScreen = false;
			if (this.m_coUnLock != null)
			{
				Globals.Instance.StopCoroutine(this.m_coUnLock);
				this.m_coUnLock = null;
			}
			if (this.m_objWaitng != null)
			{
				UnityEngine.Object.DestroyImmediate(this.m_objWaitng);
			}
			this.m_objWaitng = null;
		}
	}
}
