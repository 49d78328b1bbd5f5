/*
 * Singleton that shows and hides one shared waiting overlay, created lazily under /UI Root at
 * panel depth 340. OnShowWaiting either creates or updates the overlay, or destroys it. An
 * optional lock keeps the overlay up with its background collider on, and hide requests are
 * ignored until UnLock runs. UnLock is called either directly or by the DelayUnLock timer started
 * with the lock, and both run through Globals.Instance.
 */
using System;
using System.Collections;
using UnityEngine;
public class TemplateWaiting : Singleton<TemplateWaiting>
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
				// The label is cleared only on creation; later calls with an empty strContent keep
				// the existing text.
				MGUtility.GetCompt<UILabel>(this.m_objWaitng, "MainWidget/Label").text = string.Empty;
			}
			if (this.m_objWaitng != null)
			{
				if (!string.IsNullOrEmpty(strContent))
				{
					MGUtility.GetCompt<UILabel>(this.m_objWaitng, "MainWidget/Label").text = strContent;
				}
				// A lock starts only when none is active, so a second request neither restarts nor
				// extends the running timer.
				if (bIsLockScreen && !this.m_bIsLockScreen)
				{
					this.m_bIsLockScreen = bIsLockScreen;
					this.m_coUnLock = Globals.Instance.StartCoroutine(this.DelayUnLock(fLockTime));
					MGUtility.GetObj(this.m_objWaitng, "MainWidget/Background").SetActive(true);
					// While locked, the background is forced visible with its collider enabled,
					// whatever isHideBg says.
					MGUtility.GetCompt<BoxCollider>(this.m_objWaitng, "MainWidget/Background").enabled = true;
				}
				// isHideBg takes effect only outside a lock.
				if (!this.m_bIsLockScreen)
				{
					MGUtility.GetObj(this.m_objWaitng, "MainWidget/Background").SetActive(!isHideBg);
				}
			}
		}
		else if (!this.m_bIsLockScreen)
		{
			// Hiding is ignored while locked, so the overlay stays until UnLock runs.
			if (this.m_objWaitng != null)
			{
				UnityEngine.Object.DestroyImmediate(this.m_objWaitng);
			}
			this.m_objWaitng = null;
		}
	}
	private IEnumerator DelayUnLock(float second)
	{
		yield return new WaitForSeconds(second);
		// Cleared before UnLock runs, so that UnLock does not try to stop the coroutine that is
		// calling it.
		this.m_coUnLock = null;
		this.UnLock();
		yield break;
	}
	public void UnLock()
	{
		// Does nothing when not locked; otherwise it stops any pending timer and destroys the
		// overlay at once.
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
