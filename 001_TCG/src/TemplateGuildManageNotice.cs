/*
 * Edits the guild's QQ number and notice. Both inputs start filled from PlayerGuildModule. The
 * confirm button checks the notice text and sends both values, and on success writes them back
 * into PlayerGuildModule and, if it is present, GuildDetailModule. The inputs are read through
 * properties, so each use sees the current trimmed text rather than a stored copy.
 */
using UnityEngine;
using TCG;

public class TemplateGuildManageNotice : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageNotice";

    [InjectData]
    private PlayerGuildModule playerGuild;

    private string guildNoticeContent { get { return MGUtility.GetCompt<UIInput>(this.gameObject, "Container/CreateWidget/NoticeInput").value.Trim(); } }

    /// <summary>
    /// Parses the trimmed QQ input; empty or non-numeric text gives 0, which matches the display
    /// rule that shows a QQ of 0 as an empty field.
    /// </summary>
    private int guildQQContent
    {
        get
        {
            string qqContent = MGUtility.GetCompt<UIInput>(this.gameObject, "Container/CreateWidget/QQInput").value.Trim();
            int n = 0;
            int.TryParse(qqContent, out n);
            return n;
        }
    }

    public TemplateGuildManageNotice():base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/CreateWidget/QQTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(7800);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/CreateWidget/NoticeTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(7801);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/CreateWidget/Label").text = MessageManager.Instance.GetMessageInfo(7802);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(7803);

        this.RespondButtonClick("BlackBG", go => { Singleton<UIManager>.Instance.Popdown(this.gameObject); });

        this.RespondButtonClick("Container/YesButton", go =>
        {
            // The notice must pass the word check before anything is sent; if it fails, the window
            // stays open.
            if (!Singleton<UIToolsClass>.Instance.CheckWord(guildNoticeContent, UIToolsClass.ShieldType.CONTENT, true))
                return;

            Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_QQ_NOTICE(guildQQContent, guildNoticeContent, (err) =>
            {
                // The reply handler reads the inputs again, so it logs and stores whatever they
                // hold when the reply arrives.
                LogMgr.Log(string.Format("Manage Notice, qq={0}, notice={1}, code={2}", guildQQContent, guildNoticeContent, err), LogType.Log);
                if (err == 0)
                {
                    playerGuild.notice.Value = guildNoticeContent;
                    playerGuild.qq.Value = guildQQContent;

                    GuildDetailModule detail = DataRepository.GlobalRepo.FetchDataModule<GuildDetailModule>();
                    if (detail != null)
                    {
                        detail.notice.Value = guildNoticeContent;
                        detail.qq.Value = guildQQContent;
                    }
                }
                // The window closes whatever the error code is, so a failed change leaves the
                // stored values untouched without keeping the editor open.
                Singleton<UIManager>.Instance.Popdown(this.gameObject);
            });
        });

        this.RespondData<UIInput>("Container/CreateWidget/NoticeInput", this.playerGuild, this.playerGuild.notice.Name, args =>
        {
            // A null or empty notice is shown as an empty input.
            args.target.value = string.IsNullOrEmpty ( this.playerGuild.notice.Value ) ? string.Empty : this.playerGuild.notice.Value ;
        });

        this.RespondData<UIInput>("Container/CreateWidget/QQInput", this.playerGuild, this.playerGuild.qq.Name, args =>
        {
            args.target.value = this.playerGuild.qq.Value == 0 ? string.Empty : this.playerGuild.qq.Value.ToString();
        });
    }
}
