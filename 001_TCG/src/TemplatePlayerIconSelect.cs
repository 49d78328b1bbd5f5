/*
 * Lets the player choose an avatar from the icon config and sends the choice to the server.
 * OnSafeStart wires the buttons and calls Init, which sets up the grid after OnSafeAwake has
 * cached it. The grid calls RefreshEquipItem for each cell, and each cell's toggle writes its
 * config key into _selectedIconId when switched on. Ok sends that id, and on error code 0
 * broadcasts REFRESH_PLAYER_ICON and destroys the window.
 */
using System;
using System.Linq;

public class TemplatePlayerIconSelect : TemplateBase
{
	private const string RES_ICON_PATH = "Prefab/UI/TemplateUI/Set/TemplatePlayerIcon";
	private const string SET_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplatePlayerIconSet";

	private CustomGrid _grid;
	private int _selectedIconId = -1;

	public TemplatePlayerIconSelect() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	protected override void OnSafeAwake()
	{
		this._grid = MGUtility.GetCompt<CustomGrid>(base.gameObject, "MainWiget/Menu/ScrollView/Grid");
	}

	protected override void OnSafeStart()
	{
		base.RespondButtonClick("MainWiget/BackBtn", new UIEventListener.VoidDelegate(this.Close));
		base.RespondButtonClick("MainWiget/OkBtn", new UIEventListener.VoidDelegate(this.Ok));
		this.Init();
	}

	public override void ReInit()
	{
		// Fixes the window depth at 330 and puts the scroll panel one above it, so the list draws
		// over the window background.
		this.m_nDepth = 330;
		MGUtility.GetCompt<UIPanel>(base.gameObject, "MainWiget/Menu/ScrollView").depth = this.m_nDepth + 1;
	}

	protected override void OnDisable()
	{
	}

	private void Init()
	{
		UnityEngine.GameObject template = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.GameObject>("Prefab/UI/TemplateUI/Set/TemplatePlayerIcon");
		this._grid.SetTemplate(template, 4, 105, 105, 0f, 0f);
		this._grid.onRefreshItem = new CustomGrid.OnRefreshItem(this.RefreshEquipItem);
		this._grid.Init(StaticData.ms_dicPlayerIconConfig.Count);
		// Selection starts at the current icon, with ids of 0 or below mapped to 0, so Ok without
		// a change resends it.
		this._selectedIconId = ((Globals.Instance.m_userData.m_iconId <= 0) ? 0 : Globals.Instance.m_userData.m_iconId);
	}

	private void RefreshEquipItem(UnityEngine.GameObject go, int idx)
	{
		// Indexes past the config count get no data bound.
		if (idx >= StaticData.ms_dicPlayerIconConfig.Count)
		{
			return;
		}
		UITexture component = go.transform.Find("Icon").GetComponent<UITexture>();
		// Position idx is mapped to config entries through ElementAt on both Values and Keys. This
		// relies on a single unmodified dictionary listing both in the same order.
		TCG.PlayerIconData playerIconData = StaticData.ms_dicPlayerIconConfig.Values.ElementAt(idx);
		string path = string.Format("{0}/{1}", playerIconData.Path.Value, playerIconData.Icon.Value);
		component.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.Texture>(path);
		go.transform.SetParent(this._grid.transform);
		go.name = string.Format("toggle_{0}", idx);
		UIToggle tog = go.GetComponent<UIToggle>();
		// Every toggle shares group 66, so switching one on turns the others off.
		tog.group = 66;
		EventDelegate.Add(tog.onChange, delegate
		{
			if (tog.value)
			{
				this._selectedIconId = StaticData.ms_dicPlayerIconConfig.Keys.ElementAt(idx);
			}
		});
	}

	private void Close(UnityEngine.GameObject go)
	{
		Singleton<GameDataManager>.Instance.DestroyObject(base.gameObject);
	}

	private void Ok(UnityEngine.GameObject go)
	{
		// The window stays open when the server returns a non-zero error.
		Singleton<NetSender>.Instance.C2S_SET_PLAYER_ICON(this._selectedIconId, delegate(int err)
		{
			if (err == 0)
			{
				EventManager.SendEvent(GameEvent.EventType.REFRESH_PLAYER_ICON, new object[0]);
				Singleton<GameDataManager>.Instance.DestroyObject(base.gameObject);
			}
		});
	}
}
