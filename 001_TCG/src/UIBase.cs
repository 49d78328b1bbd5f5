using System.Collections;
using TCG;
using UnityEngine;
/// <summary>
/// Base of layouts (the screens UIManager opens by LAYOUT_TYPE); keeps the shared layout count used
/// to stack depths, as TemplateBase does for templates.
/// </summary>
public class UIBase : ViewMediator
{
	[HideInInspector]
	public UIDefine.LAYOUT_TYPE m_layoutType;
	[HideInInspector]
	public UIDefine.UI_DEPTH m_layoutDepthType;
	[HideInInspector]
	public int m_nDepth;
	/// <summary>
	/// Guards the count so each enable is counted once and undone once.
	/// </summary>
	private bool m_bEnableState;
	public UIBase(UIDefine.LAYOUT_TYPE type, UIDefine.UI_DEPTH depth)
	{
		this.m_layoutType = type;
		this.m_layoutDepthType = depth;
		this.m_bEnableState = false;
	}
	public virtual void OnCreat()
	{
	}
	public virtual void SetVisible(bool v)
	{
		base.gameObject.SetActive(v);
	}
	public virtual void ReInit()
	{
	}
	private void OnEnable()
	{
		if (!this.m_bEnableState)
		{
			Singleton<UIManager>.Instance.m_nLayoutCount++;
			this.m_nDepth = (int)this.m_layoutDepthType;
			// Plain layouts stack by the open-layout count; fixed depths (e.g. FRIEND_UI) stay put.
			if (this.m_layoutDepthType == UIDefine.UI_DEPTH.LAYOUT)
			{
				this.m_nDepth += Singleton<UIManager>.Instance.m_nLayoutCount;
			}
			this.SetDepth(this.m_nDepth, true);
			this.m_bEnableState = true;
		}
		this.ReInit();
	}
	protected virtual void OnDisable()
	{
		if (this.m_bEnableState)
		{
			// The count is clamped at zero so unmatched decrements can't make it negative.
			Singleton<UIManager>.Instance.m_nLayoutCount = ((Singleton<UIManager>.Instance.m_nLayoutCount - 1 >= 0) ? (Singleton<UIManager>.Instance.m_nLayoutCount - 1) : 0);
		}
		this.m_bEnableState = false;
	}
	public void SetDepth(int nDepth, bool bIsSort = true)
	{
		if (base.gameObject == null)
		{
			return;
		}
		UIPanel component = base.gameObject.GetComponent<UIPanel>();
		if (component != null)
		{
			component.depth = nDepth;
		}
		if (bIsSort)
		{
			base.StartCoroutine(this.SortDepth());
		}
	}
	/// <summary>
	/// Moves this layout and every panel under it to nDepth at once, e.g. to show it above a popup.
	/// </summary>
	public void SetDepthRecursively(int nDepth)
	{
		this.m_nDepth = nDepth;
		Singleton<UIManager>.Instance.PlaneDepthSort(base.gameObject, this.m_nDepth);
	}
	private IEnumerator SortDepth()
	{
		// Waits one frame so child panels exist before the depth sort runs.
		yield return null;
		Singleton<UIManager>.Instance.PlaneDepthSort(base.gameObject, this.m_nDepth);
		yield break;
	}
	/// <summary>
	/// A layout cached by UIManager is destroyed through it, so its cache entry goes too.
	/// </summary>
	public virtual void Close()
	{
		if (Singleton<UIManager>.Instance.DicComp.ContainsKey(this.m_layoutType))
		{
			Singleton<UIManager>.Instance.DestroyUI(this.m_layoutType);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	/// <summary>
	/// Back closes this layout and reopens the one opened before it (the main menu when none is
	/// left). It must not use this object's children: some layouts are destroyed before calling it.
	/// </summary>
	public virtual void OnUIBack()
	{
		// The main menu is the bottom of the history and is not closed by going back.
		if (this.m_layoutType == UIDefine.LAYOUT_TYPE.LayoutMainMenu)
		{
			return;
		}
		UIManager uiMgr = Singleton<UIManager>.Instance;
		if (uiMgr.GetLastOpenLayout(false) == this.m_layoutType)
		{
			uiMgr.GetLastOpenLayout(true);
		}
		uiMgr.DestroyUI(this.m_layoutType);
		// OpenLayout pushes the previous layout's record again, so it is popped here first.
		uiMgr.OpenLayout(uiMgr.GetLastOpenLayout(true), false);
	}
}
