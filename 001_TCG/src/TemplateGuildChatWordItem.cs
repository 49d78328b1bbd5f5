using UnityEngine;

/// <summary>
/// A text line of the guild chat, the player's own or another member's: the sender's name and the
/// line in the bubble that TemplateLabelandFram sizes. interactiveData is injected before OnSafeStart.
/// </summary>
public class TemplateGuildChatWordItem : TemplateLabelandFram
{
    [TCG.InjectData]
    private TCG.GuildInteractiveData interactiveData;

    protected override void OnSafeStart()
    {
        this.RespondData("TitleText", (TCG.IDataModule)interactiveData, interactiveData.username.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = args.updateData.Value as string;
        });
        m_TalkLab.text = interactiveData.chat.Value;
        base.OnSafeStart();
    }
}
