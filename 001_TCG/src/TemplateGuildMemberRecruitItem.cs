/*
 * Draws one pending guild application from GuildApplyInfoData and lets the player accept or reject
 * it. Both buttons send C2S_GUILD_JOIN_APPLY with the applicant's uid and either 1 or 0. A
 * successful reply reloads the apply list and the guild's details through RefreshGuild. The level,
 * name, rank title and stair badge are redrawn by RespondData handlers, two of which react to the
 * same stair field.
 */
using UnityEngine;
using TCG;

public class TemplateGuildMemberRecruitItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberRecruitItem";

    [InjectData]
    private GuildApplyInfoData applyInfo;

    [InjectData]
    private PlayerGuildModule playerGuild;

    public TemplateGuildMemberRecruitItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "YesButton/Label").text = MessageManager.Instance.GetMessageInfo(8000);
        MGUtility.GetCompt<UILabel>(this.gameObject, "NoButton/Label").text = MessageManager.Instance.GetMessageInfo(8001);

        this.RespondButtonClick("YesButton", _go =>
        {
            // Accept sends 1; a non-zero error code leaves the list as it is.
            Singleton<NetSender>.Instance.C2S_GUILD_JOIN_APPLY(this.applyInfo.uid.Value, 1, err =>
            {
                if (err == 0)
                {
                    RefreshGuild();
                }
            });
        });

        this.RespondButtonClick("NoButton", _go =>
        {
            // Reject sends 0, refreshing on success just as accept does.
            Singleton<NetSender>.Instance.C2S_GUILD_JOIN_APPLY(this.applyInfo.uid.Value, 0, err =>
            {
                if (err == 0)
                {
                    RefreshGuild();
                }
            });
        });

        this.RespondData<UILabel>("TextWidget/LevelText", this.applyInfo, this.applyInfo.lv.Name, args =>
        {
            args.target.text = string.Format("LV.{0}", args.updateData.Value);
        });
        this.RespondData<UILabel>("TextWidget/NameText", this.applyInfo, this.applyInfo.username.Name, args =>
        {
            var name = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();

            // A name longer than 8 bytes in Encoding.Default is cut by GetString with a limit of 8
            // and followed by an ellipsis; shorter names are shown unchanged.
            args.target.text = System.Text.Encoding.Default.GetByteCount(name) > 8 ? Singleton<UIToolsClass>.Instance.GetString(name, 8) + "..." : name;
        });

        this.RespondData<UILabel>("TextWidget/TypeText", this.applyInfo, this.applyInfo.stair.Name, args =>
        {
            StairInfo rank;
            // A positive stairScore shows the title of stair 0; otherwise the applicant's own
            // stair title is shown. A missing entry gives empty text.
            if (applyInfo.stairScore.Value > 0)
            {
                args.target.text = StaticData.ms_stairlistDic.TryGetValue(0, out rank) ? rank.BattleName : string.Empty;
            }
            else
            {
                args.target.text = StaticData.ms_stairlistDic.TryGetValue(this.applyInfo.stair.Value, out rank) ? rank.BattleName : string.Empty;
            }
        });

        this.RespondData(this.applyInfo, this.applyInfo.stair.Name, args =>
        {
            var ranks = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
            StairInfo rank = null;
            // A positive score picks stair 0 and shows the score label; for example, a score of
            // 120 shows 120 beside the stair 0 badge and hides the level sprite.
            if (this.applyInfo.stairScore.Value > 0)
            {
                rank = ranks.Find(_info => (_info.ID == 0));
                var labStairScore = MGUtility.GetCompt<UILabel>(this.gameObject, "AvatarImage/StairScore");
                labStairScore.gameObject.SetActive(true);
                labStairScore.text = applyInfo.stairScore.Value.ToString();
            }
            else
            {
                rank = ranks.Find(_info => (_info.ID == this.applyInfo.stair.Value));
            }
            if (rank != null)
            {
                var spRank = MGUtility.GetCompt<UISprite>(this.gameObject, "AvatarImage");
                if (spRank != null)
                {
                    spRank.spriteName = rank.StairRank;
                }
                spRank = MGUtility.GetCompt<UISprite>(this.gameObject, "AvatarImage/Level");
                if (spRank != null)
                {
                    if (applyInfo.stairScore.Value > 0)
                    {
                        spRank.gameObject.SetActive(false);
                    }
                    else
                    {
                        spRank.spriteName = rank.RankNum.ToString();
                    }
                }
            }
        });
    }

    /// <summary>
    /// Re-requests the apply list and the player's guild details after an accept or reject
    /// succeeds.
    /// </summary>
    void RefreshGuild()
    {
        Singleton<NetSender>.Instance.C2S_GUILD_VIEW_APPLY();
        Singleton<NetSender>.Instance.C2S_GUILD_WATCH(playerGuild.guildId.Value);
    }
}
