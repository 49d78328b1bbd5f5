/*
 * Renders one guild chat entry that shares a card group. The header names the sharing user, a card
 * widget shows the group name plus text and a texture taken from the hero, and a Yes button opens
 * the full group. All data comes from the injected interactiveData, and each RespondData handler
 * is bound by name to one of its fields and writes the matching child widget. Pressing Yes sends a
 * view request keyed by guildInfoIndex, and the display window is built only inside the reply
 * callback.
 */
using UnityEngine;

public class TemplateGuildChatShareItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatShareItem";

    [TCG.InjectData]
    private TCG.GuildInteractiveData interactiveData;

    public TemplateGuildChatShareItem() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        UILabel yesbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "YesButton/Label");
        // The caption is set once at start and is not bound to data, so it never refreshes.
        yesbuttonlabel.text = MessageManager.Instance.GetMessageInfo(7300);

        this.RespondButtonClick("YesButton", delegate(GameObject go)
        {
            // The popup is created in the reply callback, after the server answers, and the
            // callback does not look at err.
            Singleton<NetSender>.Instance.C2S_GUILD_VIEW_GROUP_CARD(interactiveData.guildInfoIndex.Value, delegate(int err)
            {
                GameObject window = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow");
                // The card window is attached under the gameObject of the LayoutGuild UI that
                // FindUI returns when the reply arrives.
                Singleton<UIManager>.Instance.Attach(Singleton<UIManager>.Instance.FindUI<LayoutGuild>().gameObject, window);
            });
        });
        
        this.RespondData("TitleText", (TCG.IDataModule)interactiveData, interactiveData.username.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate (TCG.ViewHandlerArgs<UILabel> args)
        {
            // Message 821 is used as a format string, with the new username value as its only
            // argument.
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(821), args.updateData.Value);
        });

        this.RespondData("CardWigdet/NameText", (TCG.IDataModule)interactiveData, interactiveData.groupCardName.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = args.updateData.Value as string;
        });

        this.RespondData("CardWigdet/PropertyText", (TCG.IDataModule)interactiveData, interactiveData.heroId.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate (TCG.ViewHandlerArgs<UILabel> args)
        {
            HeroInfo _hero;
            // The hero is looked up by heroId in the static table, and an unknown id sets the
            // label to an empty string instead of leaving the old text.
            args.target.text =
            StaticData.ms_heroDic.TryGetValue(interactiveData.heroId.Value, out _hero) ? _hero.strViceAlign : string.Empty;
        });

        this.RespondData("CardWigdet/PropertyIcon", (TCG.IDataModule)interactiveData, interactiveData.heroId.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            HeroInfo _hero;
            args.target.text =
                StaticData.ms_heroDic.TryGetValue(interactiveData.heroId.Value, out _hero) ? _hero.strViceAlign : string.Empty;
        });

        this.RespondData("CardWigdet/HeroIcon", (TCG.IDataModule)interactiveData, interactiveData.heroId.Name, (TCG.ViewHandlerDelegate<UITexture>)delegate(TCG.ViewHandlerArgs<UITexture> args)
        {
            HeroInfo _hero;
            // The texture is replaced only when the hero exists and the load returns non-null;
            // otherwise the previous mainTexture stays.
            if (StaticData.ms_heroDic.TryGetValue(interactiveData.heroId.Value, out _hero))
            {
                Texture _tex = Singleton<GameDataManager>.Instance.LoadHeroTexture(_hero.nID.ToString());
                if (_tex != null)
                {
                    args.target.mainTexture = _tex;
                }
            }
        });
    }
}
