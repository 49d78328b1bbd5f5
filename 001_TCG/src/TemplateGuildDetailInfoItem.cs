/*
 * Renders one guild in a list of guilds: its name, a first-character badge, member count against
 * capacity, level and icon. Each of these is bound by RespondData to a field of the injected
 * guildInfo. The View button asks the server to watch the guild by guildId and opens the guild
 * detail popup in the reply. That popup is opened by path only, with no data handed over from this
 * item.
 */
using UnityEngine;
using TCG;

public class TemplateGuildDetailInfoItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetailInfoItem";

    [TCG.InjectData]
    private TCG.GuildInfo guildInfo;
    
    public TemplateGuildDetailInfoItem() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        UILabel viewbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "ViewButton/Label" );
        viewbuttonlabel.text =
            MessageManager.Instance.GetMessageInfo(7700);

        UILabel numlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "NumLabel" );
        numlabel.text =
            MessageManager.Instance.GetMessageInfo(7701);

        UILabel levellabel = MGUtility.GetCompt<UILabel>(this.gameObject, "LevelLabel");
        levellabel.text =
            MessageManager.Instance.GetMessageInfo(7702);

        this.RespondData("IconWidget/NameText", (IDataModule)guildInfo, guildInfo.guildName.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            string _name = args.updateData.Value as string;
            // A null or empty name gives an empty badge; otherwise only the first character shows.
            args.target.text = string.IsNullOrEmpty(_name) ? string.Empty : _name.Substring(0, 1);
        });

        this.RespondData("NameText", (IDataModule)guildInfo, guildInfo.guildName.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = args.updateData.Value as string;
        });

        this.RespondData("NumText", (IDataModule)guildInfo, guildInfo.memberCount.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            // The default capacity is the global member maximum, replaced by the level table's
            // Member for totalLv when that entry is found. For example, memberCount 8 at a level
            // with Member 20 shows "8/20". The handler is bound to memberCount, so a change to
            // totalLv alone does not refresh it.
            int _maxCnt = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX);

            tcgData.GuildLevelConfig _lvData = null;
            if (StaticData.ms_dicGuildLevelConfig.TryGetValue(guildInfo.totalLv.Value, out _lvData))
            {
                if (_lvData != null)
                {
                    _maxCnt = _lvData.Member;
                }
            }
            args.target.text = string.Format("{0}/{1}", args.updateData.Value, _maxCnt);
        });

        this.RespondData("LevelText", (IDataModule)guildInfo, guildInfo.totalLv.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = args.updateData.Value.ToString();
        });

        this.RespondData("Bottom/Sprite/Sprite", (IDataModule)guildInfo, guildInfo.guildIconId.Name, delegate(TCG.ViewHandlerArgs<UISprite> args)
        {
            // Icon id 0 hides the sprite. A configured id loads its atlas from Atlas/ plus the
            // atlas name and sets the configured sprite name.
            args.target.gameObject.SetActive(guildInfo.guildIconId.Value != 0);
            TCG.GuildIconData _data = null;
            if (StaticData.ms_dicGuildIconConfig.TryGetValue(guildInfo.guildIconId.Value, out _data))
            {
                args.target.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", _data.Atlas.Value));
                args.target.spriteName = _data.Icon.Value;
            }
        });

        this.RespondButtonClick("ViewButton", delegate(GameObject go)
        {
            Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildInfo.guildId.Value, delegate(int err)
            {
                // The detail popup opens in the reply callback whether or not err is 0.
                Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", UIDefine.LAYOUT_TYPE.LayoutNone, false);
            });
        });
    }
}
