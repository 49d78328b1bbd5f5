/*
 * Base for template UI panels. It gives each panel an NGUI depth when it is enabled and keeps
 * UIManager.m_nTemplateCount, a count shared by all templates, in step. OnEnable raises the count
 * once per enable cycle, guarded by m_bEnableState, and OnDisable or OnSafeDestroy lowers it,
 * never below zero. SetDepth writes the UIPanel depth and can queue a UIManager sort for one frame
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using UnityEngine;
public class TemplateBase : ViewMediator
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/";
	[HideInInspector]
	public UIDefine.UI_DEPTH m_templateDepthType;
	[HideInInspector]
	public int m_nDepth;
	[HideInInspector]
	public int m_nParentDepth;
	/// <summary>
	/// True between a counted OnEnable and the matching OnDisable, so repeated enables, or a
	/// destroy after a disable, never change the count twice.
	/// </summary>
	private bool m_bEnableState;
	public TemplateBase(UIDefine.UI_DEPTH depth = UIDefine.UI_DEPTH.TEMPLATE)
	{
		this.m_templateDepthType = depth;
		this.m_bEnableState = false;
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
			Singleton<UIManager>.Instance.m_nTemplateCount++;
			this.m_nDepth = (int)this.m_templateDepthType;
			// For TEMPLATE depth, a parent depth set through SetParentDepth wins (parent + 1);
			// otherwise the count is added, so the third open template gets TEMPLATE's value plus
			// 3. Other depth types keep their enum value.
			if (this.m_templateDepthType == UIDefine.UI_DEPTH.TEMPLATE)
			{
				if (this.m_nParentDepth != 0)
				{
					this.m_nDepth = this.m_nParentDepth + 1;
				}
				else
				{
					this.m_nDepth += Singleton<UIManager>.Instance.m_nTemplateCount;
				}
			}
			this.SetDepth(this.m_nDepth, true);
			this.m_bEnableState = true;
		}
		// ReInit runs on every enable, even when the depth setup is skipped.
		this.ReInit();
	}
	protected virtual void OnDisable()
	{
		if (this.m_bEnableState)
		{
			Singleton<UIManager>.Instance.m_nTemplateCount = ((Singleton<UIManager>.Instance.m_nTemplateCount - 1 >= 0) ? (Singleton<UIManager>.Instance.m_nTemplateCount - 1) : 0);
			// Depth goes back to the enum value, and no sort is queued.
			this.SetDepth((int)this.m_templateDepthType, false);
		}
		this.m_bEnableState = false;
	}
	protected override void OnSafeDestroy()
	{
		// Decrements only if OnDisable has not already done so.
		if (this.m_bEnableState)
		{
			Singleton<UIManager>.Instance.m_nTemplateCount = ((Singleton<UIManager>.Instance.m_nTemplateCount - 1 >= 0) ? (Singleton<UIManager>.Instance.m_nTemplateCount - 1) : 0);
		}
	}
	public void SetParentDepth(int nPDepth, bool isSort = true)
	{
		this.m_nParentDepth = nPDepth;
		this.m_nDepth = this.m_nParentDepth + 1;
		this.SetDepth(this.m_nDepth, isSort);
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
	private IEnumerator SortDepth()
	{
		// Waits one frame before asking UIManager to sort.
		yield return null;
		Singleton<UIManager>.Instance.PlaneDepthSort(base.gameObject, this.m_nDepth);
		yield break;
	}
	public virtual void Close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
