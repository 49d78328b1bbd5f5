/*
 * Manages guild recruitment. On opening, it passes apply-type data to RemoveChatContent and resets
 * the guild quick-bar red point. It then lists applicants, toggles open recruiting, and steps the
 * minimum rank needed to join. RankLimitData keeps the stair list sorted along with the rank on
 * display; Prev and Next move that rank, and SetGuildCondition sends the change. The bIsRecv flag
 * allows only one request in flight at a time. Every reply re-initialises RankLimitData from
 * needStair, so a rejected change snaps the display back to the saved rank.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TCG;

public class TemplateGuildManageRecruit : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageRecruit";

    [InjectData]
    private PlayerGuildModule playerGuild;

    private RankLimitData rankLimit = new RankLimitData();

    /// <summary>
    /// True when no recruit-condition request is waiting for a reply.
    /// </summary>
    private bool bIsRecv = true;

    public TemplateGuildManageRecruit():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(7900);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/RecruitLabel").text = MessageManager.Instance.GetMessageInfo(7901);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/RecruitButtonClose/Label").text = MessageManager.Instance.GetMessageInfo(7902);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/RecruitButtonOpen/Label").text = MessageManager.Instance.GetMessageInfo(7903);
        MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/LimitWidget/LimitLabel").text = MessageManager.Instance.GetMessageInfo(7904);

        var dimListHelper = new List<IDataModule>();
        var interactiveData = new GuildInteractiveData();
        interactiveData.rtype.Value = (int)GuildInteractiveData.RequestType.APPLYSOMEONE;
        dimListHelper.Add(interactiveData);
        this.playerGuild.RemoveChatContent(dimListHelper.ToArray());

        //"申请红点消失 不需要自身回包"
        RedPointModule redPointModeule = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        if (redPointModeule.redPointList != null)
        {
            RedPointData redPointData = new RedPointData(RedPointData.Type.QuickBar_Guild, 0, 0);
            redPointModeule.UpdateRedPointData(redPointData);
        }

        // Starts the rank cursor at the saved needStair; a value not in the list falls back to the
        // highest stair ID.
        rankLimit.Init(this.playerGuild.needStair.Value, StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config));

        this.RespondButtonClick("BlackBG", go =>
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        this.RespondButtonClick("Container/CloseButton", go =>
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        this.RespondButtonClick("Container/ConntentWidget/Top/LimitWidget/PrevButton", go =>
        {
            // Stepping is allowed only while the shown rank equals the saved one. After a step,
            // curRankId differs until the reply re-initialises it, so extra clicks during a
            // pending request are ignored.
            if (this.playerGuild.needStair.Value == this.rankLimit.curRankId.Value)
            {
                this.rankLimit.Prev();
                // Keeps the current open or closed state and sends only the new rank.
                this.SetGuildCondition(this.playerGuild.isRecruitOpen.Value, this.rankLimit.curRankId.Value);
            }
        });

        this.RespondButtonClick("Container/ConntentWidget/Top/LimitWidget/NextButton", go =>
        {
            if (this.playerGuild.needStair.Value == this.rankLimit.curRankId.Value)
            {
                this.rankLimit.Next();
                this.SetGuildCondition(this.playerGuild.isRecruitOpen.Value, this.rankLimit.curRankId.Value);
            }
        });

        this.RespondData(this.playerGuild, "isRecruitOpen", args =>
        {
            MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/RecruitButtonOpen").SetActive(!this.playerGuild.isRecruitOpen.Value);
            MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/RecruitButtonClose").SetActive(this.playerGuild.isRecruitOpen.Value);
        });

        // The open and close buttons keep the saved rank and change only the recruiting flag.
        this.RespondButtonClick("Container/ConntentWidget/Top/RecruitButtonClose", go =>
        {
            this.SetGuildCondition(false, this.playerGuild.needStair.Value);
        });

        this.RespondButtonClick("Container/ConntentWidget/Top/RecruitButtonOpen", go =>
        {
            this.SetGuildCondition(true, this.playerGuild.needStair.Value);
        });

        this.RespondData<UIGrid>("Container/ConntentWidget/Content/ScrollList", this.playerGuild, this.playerGuild.applyList.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberRecruitItem"));
        this.RespondData<UILabel>("Container/ConntentWidget/Top/LimitWidget/Option/Text", this.playerGuild, this.playerGuild.needStair.Name, args =>
        {
            // The value is the new needStair; Get maps it to a stair entry, or to the highest ID
            // when it is absent.
            int stairScore = (int)args.updateData.Value;
            StairInfo rankInfo = this.rankLimit.Get(stairScore);
            args.target.text = rankInfo.BattleName;
        });
    }

    void SetGuildCondition(bool bIsAuto, int stair)
    {
        // A call made while a reply is pending is dropped, not queued.
        if (this.bIsRecv)
        {
            this.bIsRecv = false;
            Singleton<NetSender>.Instance.C2S_GUILD_CHANGE_NEED_STAIR(bIsAuto, stair, err =>
            {
                if (err == 0)
                {
                    // On success the saved value is set from the stair argument that was sent.
                    this.playerGuild.needStair.Value = stair;
                    this.playerGuild.isRecruitOpen.Value = bIsAuto;
                }
                // Runs on success and failure alike, realigning curRankId with the saved needStair
                // and allowing new requests again.
                this.rankLimit.Init(this.playerGuild.needStair.Value, StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config));
                this.bIsRecv = true;
            });
        }
    }

    /// <summary>
    /// Holds the sorted stair list and the index of the rank on display; curRankId is the bindable
    /// copy of that rank's ID.
    /// </summary>
    class RankLimitData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> curRankId;

        List<StairInfo> _allRanks;

        int idx;

        public void Init(int current, List<StairInfo> ranks)
        {
            var c = ranks.ToArray();
            _allRanks = new List<StairInfo>(c);
            // Sorts by descending ID, so index 0 holds the highest ID; for example, IDs 0,1,2,3
            // become [3,2,1,0].
            _allRanks.Sort((a, b) => { return b.ID - a.ID; });
            Set(Get(current).ID);
            // Index of the chosen rank in the sorted list; with [3,2,1,0] and a current value of
            // 2, idx is 1.
            idx = _allRanks.FindIndex((a) => { return a.ID == curRankId.Value; });
        }

        [System.Obsolete]
        public void Reset()
        {
            Set(curRankId.Value);
        }

        /// <summary>
        /// Moves toward higher IDs: from idx 1 in [3,2,1,0] it selects 3, and at idx 0 it does
        /// nothing.
        /// </summary>
        public void Prev()
        {
            if (idx - 1 < 0)
                return;
            idx--;
            Set(_allRanks[idx].ID);
        }

        /// <summary>
        /// Moves toward lower IDs: from idx 1 in [3,2,1,0] it selects 1, and at the last index it
        /// does nothing.
        /// </summary>
        public void Next()
        {
            if (idx + 1 > _allRanks.Count - 1)
                return;
            idx++;
            Set(_allRanks[idx].ID);
        }

        /// <summary>
        /// Returns the entry with this ID, or the first sorted entry (the highest ID) when none
        /// matches; an empty list would throw here.
        /// </summary>
        public StairInfo Get(int rankId)
        {
            var rank = _allRanks.Find(a => { return a.ID == rankId; });
            if (rank == null)
                rank = _allRanks[0];
            return rank;
        }

        void Set(int rankId)
        {
            curRankId.Value = rankId;
        }
    }
}
