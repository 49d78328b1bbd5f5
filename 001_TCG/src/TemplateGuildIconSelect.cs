/*
 * Shows a grid of guild icons read from StaticData.ms_dicGuildIconConfig, lets the user pick one,
 * and on close asks the server to change the guild image. The CHANGE_GUILD_ICON event supplies the
 * current icon id, and ChangeGuildIcon turns it into a grid index so RefreshEquipItem can pre-tick
 * the matching toggle. Toggle callbacks record the choice in _selectedIconId, and the close button
 * compares that with the last known id before it sends a request. Grid items map to dictionary
 * entries by position, so the order of Keys and Values must match, which holds for an unchanged
 * Dictionary.
 */
using UnityEngine;
using System.Linq;
using TCG;

public class TemplateGuildIconSelect : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildIconSelect";
    const string RES_ICON_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildIcon";
    const int ICON_COUNT = 13;

    CustomGrid _grid;
    /// <summary>
    /// Set only when a toggle turns on; it is also set to 0 when that toggle's index lies past the
    /// config entries.
    /// </summary>
    int _selectedIconId = 0;
    /// <summary>
    /// Grid index of the current icon. When the id is not found it equals the config count, which
    /// matches no item index from 0 to Count-1, so no toggle starts ticked.
    /// </summary>
    int _lastIdx = -1;
    int _lastIconId = -1;

    public TemplateGuildIconSelect():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        _grid = MGUtility.GetCompt<CustomGrid>(this.gameObject, "Container/ScrollView/Grid");

        EventManager.RegisterEvent(GameEvent.EventType.CHANGE_GUILD_ICON, ChangeGuildIcon, false);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.CHANGE_GUILD_ICON, ChangeGuildIcon);
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(819);
        this.RespondButtonClick("Container/CloseButton", go=>{
            // The request is skipped when the choice equals the current icon, and the window
            // closes straight away without waiting for a reply.
            if(_selectedIconId!=_lastIconId)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_IMAGE(_selectedIconId, (err) =>
                {
                    if(err==0)
                    {
                        // Only a zero error code updates the shared GuildDetailModule and
                        // announces the new id.
                        EventManager.SendEvent(GameEvent.EventType.SELECTED_ICON_VALUE, _selectedIconId);
                        var guildDetail = DataRepository.GlobalRepo.FetchDataModule<GuildDetailModule>();
                        guildDetail.guildIconId.Value = _selectedIconId;
                    }
                });
            }
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });
        Init();
    }

    void Init()
    {
        var tpl = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(RES_ICON_PATH);
        _grid.SetTemplate(tpl, 4, 150, 150, 0, 0);
        _grid.onRefreshItem = RefreshEquipItem;
        var count = StaticData.ms_dicGuildIconConfig.Count;
        _grid.Init(count);
    }

    private void RefreshEquipItem(GameObject go, int idx)
    {
        if (idx > StaticData.ms_dicGuildIconConfig.Count)
        {
            return;
        }
        var UISprite_Icon = go.transform.Find("Icon").GetComponent<UISprite>();
        var guildIconData = StaticData.ms_dicGuildIconConfig.Values.ElementAt(idx);

        UISprite_Icon.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", guildIconData.Atlas.Value));
        UISprite_Icon.spriteName = guildIconData.Icon.Value;

        go.transform.SetParent(_grid.transform);
        go.name = string.Format("toggle_{0}", idx);
        var tog = go.GetComponent<UIToggle>();
        // Giving every item the same NGUI toggle group keeps at most one icon ticked at a time.
        tog.group = 100;
        tog.value = (idx == _lastIdx);
        EventDelegate.Add(tog.onChange, () =>
        {
            if (tog.value)
            {
                if(idx >= StaticData.ms_dicGuildIconConfig.Count)
                {
                    _selectedIconId = 0;
                }else
                {
                    // The same position in Keys gives the id of the entry whose icon was drawn
                    // from Values at idx.
                    _selectedIconId = StaticData.ms_dicGuildIconConfig.Keys.ElementAt(idx);
                }
            }
        });
    }

    void ChangeGuildIcon(object[] args)
    {
        _lastIconId = (int)args[0];

        // Walks the keys in dictionary order so that i matches the item index used by
        // RefreshEquipItem; for example, if the id is the third key, _lastIdx becomes 2.
        for (var i = 0; i < StaticData.ms_dicGuildIconConfig.Keys.Count; i++)
        {
            var id = StaticData.ms_dicGuildIconConfig.Keys.ElementAt(i);
            if (_lastIconId == id)
            {
                _lastIdx = i;
                return;
            }
        }
        _lastIdx = StaticData.ms_dicGuildIconConfig.Count;
    }
}
