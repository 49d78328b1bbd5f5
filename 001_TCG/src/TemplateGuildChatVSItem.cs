/*
 * Renders a guild chat challenge entry: a header with the poster's name, the challenge text, a
 * rank badge, and either a Battle or a Cancel button depending on who posted it. Captions are set
 * once at start, while every other widget is refreshed by a RespondData handler bound to one field
 * of the injected interactiveData. Battle opens a group chooser and then sends the challenge with
 * the chosen group id and the poster's uid. Cancel sends a cancel request that names no entry. The
 * rank badge reads both stair and stairScore but is bound only to stair changes.
 */
using UnityEngine;

public class TemplateGuildChatVSItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatVSItem";

    [TCG.InjectData]
    private TCG.GuildInteractiveData interactiveData;

    public TemplateGuildChatVSItem() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeStart()
    {
        UILabel cancelbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "CancelButton/Label" );
        cancelbuttonlabel.text = MessageManager.Instance.GetMessageInfo(7400);

        UILabel cancelbuttonlabel2 = MGUtility.GetCompt<UILabel>(this.gameObject, "CancelButton/Label2");
        cancelbuttonlabel2.text = MessageManager.Instance.GetMessageInfo(7401);

        UILabel battlebuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "BattleButton/Label" );
        battlebuttonlabel.text = MessageManager.Instance.GetMessageInfo(7402);

        UILabel battlebuttonlabel2 = MGUtility.GetCompt<UILabel>(this.gameObject, "BattleButton/Label2");
        battlebuttonlabel2.text = MessageManager.Instance.GetMessageInfo(7403);

        this.RespondButtonClick("BattleButton", delegate(GameObject go)
        {
            // The challenge is sent only from the chooser's callback, once the player has picked a
            // card group, and groupCardId is that group.
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVP,
            delegate(int groupCardId)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_CHALLENGE(groupCardId, interactiveData.uid.Value, delegate(int err)
                {

                });
            });
        });

        this.RespondButtonClick("CancelButton", delegate(GameObject go)
        {
            // Only null is passed here, so the request carries no uid or group from this entry.
            Singleton<NetSender>.Instance.C2S_GUILD_CANCEL_CHALLENGE(null);
        });

        this.RespondData("TitleText", (TCG.IDataModule)interactiveData, interactiveData.username.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(820), args.updateData.Value);
        });

        this.RespondData("VSWord/Text", (TCG.IDataModule)interactiveData, interactiveData.chat.Name, (TCG.ViewHandlerDelegate<UILabel>)delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = args.updateData.Value as string;
        });

        // Runs when uid changes. The poster sees only Cancel on their own entry, and everyone else
        // sees only Battle. For example, a uid equal to m_nUserID makes _isMe true, which hides
        // BattleButton and shows CancelButton.
        this.RespondData((TCG.IDataModule)interactiveData, interactiveData.uid.Name, (TCG.ViewHandlerDelegate<Component>)delegate(TCG.ViewHandlerArgs<Component> args)
        {
            bool _isMe = (interactiveData.uid.Value == Globals.Instance.m_userData.m_nUserID);
            MGUtility.GetObj(this.gameObject, "BattleButton").SetActive(!_isMe);
            MGUtility.GetObj(this.gameObject, "CancelButton").SetActive(_isMe);
        });

        this.RespondData((TCG.IDataModule)interactiveData, interactiveData.stair.Name, (TCG.ViewHandlerDelegate<Component>)
            delegate(TCG.ViewHandlerArgs<Component> args)
            {
                var _lv = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);

                StairInfo _data = null;
                UILabel _stairLabel = MGUtility.GetCompt<UILabel>(this.gameObject, "AvatarImage/StairScore");

                // A positive stairScore selects the config entry with ID 0 and shows the score
                // number. Otherwise the entry matching stair is used and the score label is
                // hidden. For example, stairScore 1500 shows "1500" over entry 0's badge, while
                // stairScore 0 with stair 3 uses entry 3.
                if (interactiveData.stairScore.Value > 0)
                {
                    _data = _lv.Find(_info => _info.ID == 0);
                    _stairLabel.gameObject.SetActive(true);
                    _stairLabel.text = interactiveData.stairScore.Value.ToString();
                }
                else
                {
                    _data = _lv.Find(_info => _info.ID == interactiveData.stair.Value);
                    _stairLabel.gameObject.SetActive(false);
                }

                // If no config entry matches, both avatar sprites keep whatever they showed
                // before.
                if (_data != null)
                {
                    UISprite img = MGUtility.GetCompt<UISprite>(this.gameObject, "AvatarImage");
                    if (img != null)
                    {
                        img.spriteName = _data.StairRank;
                    }
                    UISprite leveTxt = MGUtility.GetCompt<UISprite>(this.gameObject, "AvatarImage/Level");
                    if (leveTxt != null)
                    {
                        // When a score is shown, the rank number sprite is hidden; otherwise its
                        // sprite name is the entry's RankNum as text.
                        if (interactiveData.stairScore.Value > 0)
                        {
                            leveTxt.gameObject.SetActive(false);
                        }
                        else
                        {
                            leveTxt.spriteName = _data.RankNum.ToString();
                        }
                    }
                }
            }
        );
    }
}
