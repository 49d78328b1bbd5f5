/*
 * Fills one guild member row from GuildMember. The avatar, level, offline time, name, guild score,
 * role text and stair badge are each redrawn by a RespondData handler when their field changes.
 * Clicking the row requests the member's data and opens TemplateFriendViewUI with it, but only
 * when the shown guild is the player's own. The role handler also raises UPDATE_MEMBER_INFO on
 * every power change, so other listeners receive the updated member.
 */
using UnityEngine;
using System.Linq;
using TCG;

public class TemplateGuildMemberInfoItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberInfoItem";

    [InjectData]
    private GuildMember guildMember;

    [InjectData]
    private GuildDetailModule guildDetail;

    [InjectData]
    private PlayerGuildModule playerGuild;

    private UITexture playerIcon;

    public TemplateGuildMemberInfoItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        this.RespondButtonClick(this.gameObject, _go =>
        {
            // Rows shown for another guild ignore clicks.
            if (this.guildDetail.guildId.Value != this.playerGuild.guildId.Value)
                return;
            // The reply's error code is not checked; the view is built from whatever
            // PlayerWatchData holds when the reply arrives.
            Singleton<NetSender>.Instance.C2S_WATCH_FRIEND(guildMember.uid.Value, (errode) =>
            {
                var playerInfo = DataRepository.GlobalRepo.FetchDataModule<PlayerWatchData>();
                var mInfo = new PlayerInfo()
                {
                    displayName =guildMember.username.Value,
                    lv = guildMember.lv.Value,
                    uid = guildMember.uid.Value,
                    layoutState = PlayerDetailLayoutState.Guild,
                    icon = guildMember.icon.Value,
                    Detail = new PlayerInfo.PlayerDetail()
                    {
                        bestWin = playerInfo.bestWin.Value,
                        heroIdList = playerInfo.heroIdList.Value,
                        stair = playerInfo.stair.Value,
                        star = playerInfo.star.Value,
                        strGuildName = playerInfo.guildName.Value,
                        isDetailInited = true,
                        stairScore = playerInfo.stairScore.Value,
                    },
                };
                var view = TemplateFriendViewUI.Create();
                // Injection runs before ReInit so the new view's injected fields are filled first.
                Singleton<DataInjector>.Instance.Inject(view.gameObject);
                view.ReInit(mInfo, this.guildMember, () => {
                    Singleton<NetSender>.Instance.C2S_GUILD_WATCH(this.guildDetail.guildId.Value);
                });
            });
        });

        this.RespondData<UITexture>("Player", this.guildMember, this.guildMember.icon.Name, args =>
        {
            //设置图标
            PlayerIconData iconData = null;
            if (StaticData.ms_dicPlayerIconConfig.TryGetValue((args.updateData as NumDataHandler<int>).Value, out iconData))
            {
                string strPath = string.Format("{0}/{1}", iconData.Path.Value, iconData.Icon.Value);
                args.target.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(strPath);
            }
            else
            {
                // An icon id missing from the config uses the first configured icon instead.
                iconData = StaticData.ms_dicPlayerIconConfig.Values.ElementAt(0);
                string strPath = string.Format("{0}/{1}", iconData.Path.Value, iconData.Icon.Value);
                args.target.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(strPath);
            }
        });

        this.RespondData<UILabel>("TextWidget/LevelText", this.guildMember, this.guildMember.lv.Name, args =>
        {
            // A level of 0 shows only the text of message 8000, with no number after it.
            args.target.text = MessageManager.Instance.GetMessageInfo(8000) + ((args.updateData as NumDataHandler<int>).Value == 0 ? string.Empty : args.updateData.Value.ToString());
        });

        this.RespondData<UILabel>("TextWidget/OfflineText", this.guildMember, this.guildMember.lastTime.Name, args =>
        {
            // The field is read as an int and widened to long for OfflineTimeStr.
            long num = ( args.updateData as NumDataHandler<int> ).Value;
            args.target.text = TimeUtility.OfflineTimeStr( num );
        });
        this.RespondData<UILabel>("TextWidget/NameText", this.guildMember, this.guildMember.username.Name, args =>
        {
            args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
        });

        this.RespondData<UILabel>("TextWidget/ScoreText", this.guildMember, this.guildMember.guildScore.Name, args =>
        {
            string str = MessageManager.Instance.GetMessageInfo(2504);
            args.target.text = string.Format("{0}:{1}", str, args.updateData.Value);
        });

        this.RespondData<UILabel>("TextWidget/TypeText", this.guildMember, this.guildMember.power.Name, args =>
        {
            // Power values 1 to 3 map to messages 802, 801 and 800 in that order; any other value
            // leaves the previous text in place.
            int idx = ( args.updateData as NumDataHandler<int> ).Value - 1;

            int[] textIdx = new int[]{
                802,
                801,
                800,
            };

            if (idx >= 0 && idx < textIdx.Length)
            {
                args.target.text = MessageManager.Instance.GetMessageInfo(textIdx[idx]);
            }

            // Sent after every power change, even when the value is out of range.
            EventManager.SendEvent(GameEvent.EventType.UPDATE_MEMBER_INFO, guildMember);
        });

        this.RespondData(this.guildMember, this.guildMember.stair.Name, args =>
        {
            var ranks = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
            // A positive stairScore selects the stair with ID 0; otherwise the stair whose ID
            // equals the member's stair is used. For example, a score of 0 with stair 5 picks ID
            // 5, and a score of 120 picks ID 0.
            StairInfo rank = ranks.Find(_info => ((this.guildMember.stairScore.Value <= 0 && _info.ID == this.guildMember.stair.Value)
                || (this.guildMember.stairScore.Value > 0 && _info.ID == 0)));
            if (rank != null)
            {
                var spRank = MGUtility.GetCompt<UISprite>(this.gameObject, "AvatarImage");
                var labStairScore = MGUtility.GetCompt<UILabel>(this.gameObject, "AvatarImage/StairScore");
                if (spRank != null)
                {
                    spRank.spriteName = rank.StairRank;
                }
                spRank = MGUtility.GetCompt<UISprite>(this.gameObject, "AvatarImage/Level");
                if (spRank != null)
                {
                    // A zero or negative score shows the RankNum sprite and hides the score label;
                    // a positive score hides the level sprite and shows the score number instead.
                    if (this.guildMember.stairScore.Value <= 0)
                    {
                        spRank.spriteName = rank.RankNum.ToString();
                        labStairScore.gameObject.SetActive(false);
                    }
                    else
                    {
                        spRank.gameObject.SetActive(false);
                        labStairScore.text = this.guildMember.stairScore.Value.ToString();
                    }
                }
            }
        });
    }
}
