/*
 * Keeps the client-side state for monthly sign-in, level rewards, the first top-up and month card,
 * and the seven-day deposit reward, and sends the matching requests. Server replies arrive through
 * Process, ProcessLevelReward, ProcessFirstTopUp and ProcessSevenDeposit. These copy proto fields
 * into the three module objects, then refresh red points or send a UI event. MonthSignInfos builds
 * a month-to-day map from static config on first use, and AdvanceRewardModule reads the current
 * month's days from it, so Process needs the config loaded before day lookups work. Dispose resets
 * the sign and level-reward flags held in shared data.
 */
using System;
using System.Collections.Generic;
using TCG;
using tcgData;
using tcgNetwork;
using UnityEngine;

public class AdvanceRewardMgr : IDisposable
{
    private bool isInited;


    /// <summary>
    /// Month-to-day map that stays null until MonthSignInfos is first read.
    /// </summary>
    private Dictionary<int, Dictionary<int, MonthSignInfo>> _MonthSignInfos;
    public readonly AdvanceRewardModule AdvanceRewardMdule = new AdvanceRewardModule();
    public readonly FirstTopUpModule FirstTopUpModule = new FirstTopUpModule();

    public readonly SevenDepositModule SevenDepositModule = new SevenDepositModule();

    public AdvanceRewardMgr()
    {
        // Whenever character info changes, every level reward entry is asked to Refresh, so
        // entries that depend on the player's level can update.
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED,arg =>
        {
            AdvanceRewardMdule.LevelRewardSorded.ForEach(lvRw =>
            {
                lvRw.Refresh();
            });
        },false);
    }

    public bool IsSignedToday
    {
        get { return this.AdvanceRewardMdule.HasSignedToday.Value; }
    }
	
	public void Inject(ViewMediator target)
	{
	}



    public void Init()
    {
        // Only the first call sets isInited; later calls return at once.
        if (isInited)
            return;
        isInited = true;
    }

    void TryGetMonthReward()
    {
    }

    public void Sign(Action<int> callback)
    {
        // Once today is signed no request is sent, and callback is then never called.
        if (!AdvanceRewardMdule.HasSignedToday.Value)
        {
            Singleton<NetSender>.Instance.C2S_MONTH_SIGN(callback);
        }
    }

    public void SignAdd()
    {
        // Read before the request is sent, so the popup shows the day that was first unsigned when
        // the request went out; FirstUnsigned is null when every day is signed.
        var rewardID = AdvanceRewardMdule.FirstUnsigned.Id.Value;
        var rewardNum = AdvanceRewardMdule.FirstUnsigned.Num.Value;
        Singleton<NetSender>.Instance.C2S_MONTH_SIGN_ADDITION(errorCode =>
        {
            var rewardData = new Dictionary<int, int>()
            {
                {rewardID, rewardNum},
            };
            var msg = MessageManager.Instance.GetMessageInfo(1905);
            Singleton<UIManager>.Instance.AddPopupWindowData(
                UIDefine.POPUPWINDOW_TYPE.REWARD_UI,
                msg, true, rewardData);
        });
    }

    public void GetFirstTopUpReward()
    {
        Singleton<NetSender>.Instance.C2S_FIRST_DEPOSIT();
    }


    public void GetMonthReward()
    {
        Singleton<NetSender>.Instance.C2S_MONTH(error =>
        {
            if (error == 0)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1512);
            }
        });
    }

    public void GetLevelReward(Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_LV_REWARD(callback);
    }

    public void ProcessLevelReward(S2C_LvRewardInfo netProto)
    {
        // Marks the first rewardIndex entries of LevelRewardSorded as retrieved, in that list's
        // order; rewardIndex 2 flags positions 0 and 1. The awardable check must run after this
        // because MiniLevelReward skips retrieved entries.
        for (int i = 0,n = netProto.rewardIndex; i < n; i++)
        {
            this.AdvanceRewardMdule.LevelRewardSorded[i].HasRetrive.Value = true;
        }
        this.AdvanceRewardMdule.LevelRewardSorded.ForEach(arg =>
        {
            arg.CheckAwardable();
        });
        this.CheckRedPoint();
    }

    public Dictionary<int, Dictionary<int, MonthSignInfo>> MonthSignInfos
    {
        get
        {
            // Built once from ms_monthSignInfosList; if a Month/Day pair repeats, the last config
            // parsed wins.
            if (_MonthSignInfos == null)
            {
                _MonthSignInfos = new Dictionary<int, Dictionary<int, MonthSignInfo>>();
                StaticData.ms_monthSignInfosList.ForEach(config =>
                {
                    var info = new MonthSignInfo();
                    info.Parse(config);
                    if (!_MonthSignInfos.ContainsKey(config.Month))
                    {
                        _MonthSignInfos[config.Month] = new Dictionary<int, MonthSignInfo>();
                    }
                    _MonthSignInfos[config.Month][config.Day] = info;
                });
            }
            return _MonthSignInfos;
        }
    }

    public void Process(IProto netProto)
    {
        var proto = netProto as S2C_SignInfo;

        int month = 201604;
        // On a parse failure TryParse sets month to 0, replacing the 201604 start value; 0 then
        // takes the else branch unless it is a configured key.
        int.TryParse(proto.signMonth, out month);

        if (MonthSignInfos.ContainsKey(month))
        {
            AdvanceRewardMdule.CurrentMonth.Value = month;
        }
        else
        {
            // An unknown month falls back to the largest configured month by sorting ascending and
            // taking the last key; keys 201603 and 201604 give 201604.
            var monthKeys = new List<int>(MonthSignInfos.Keys);
            monthKeys.Sort((i, i1) => { return i < i1 ? -1 : 1; });
            AdvanceRewardMdule.CurrentMonth.Value = monthKeys[monthKeys.Count - 1];
        }
        // canSign 0 means today is already signed.
        AdvanceRewardMdule.HasSignedToday.Value = proto.canSign == 0;
        AdvanceRewardMdule.SignedDayCount.Value = proto.signCount;

        // Days 1 to signCount must exist in the current month's map. With signCount 3, days 1, 2
        // and 3 are marked signed, and with canSign 1 day 4 becomes signable.
        for (int i = 0, n = proto.signCount; i < n; i++)
        {
            AdvanceRewardMdule.MonthSignMap[(i + 1)].IsSigned.Value = true;
            AdvanceRewardMdule.MonthSignMap[(i + 1)].Signable.Value = false;
        }
        var next = proto.signCount + 1;
        if (proto.canSign == 1 && AdvanceRewardMdule.MonthSignMap.ContainsKey(next))
        {
            AdvanceRewardMdule.MonthSignMap[next].Signable.Value = true;
        }

        // Turns the count of make-up signs used into the count left: addSignCount 0 gives 1, and 1
        // gives 0.
        AdvanceRewardMdule.AddSignCount.Value = 1 - proto.addSignCount;
        AdvanceRewardMdule.CanAddSign.Value = proto.canAddSign == 1;

		CheckRedPoint();
    }

    public void ProcessFirstTopUp(S2C_MonthInfo monthInfo)
    {
        this.FirstTopUpModule.endTime.Value = monthInfo.endTime;
        this.FirstTopUpModule.canGetMonthReward.Value = monthInfo.canGetMonthReward == 1;
        this.FirstTopUpModule.hasDeposit.Value = monthInfo.hasDeposit == 1;
        this.FirstTopUpModule.hasFirstDeposit.Value = monthInfo.hasFirstDeposit == 1;
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE);
    }

    public void ProcessSevenDeposit(S2C_SevenDepositInfo info)
    {
        this.SevenDepositModule.hasReward.Value = info.hasReward;
        this.SevenDepositModule.rewardId.Value = info.rewardId;
        this.SevenDepositModule.rewardIndex.Value = info.rewardIndex;
        this.SevenDepositModule.depositCount.Value = info.depositCount;
    }

    public bool IsSevenRechargeProgressFullfilled()
    {
        SevenDepositInfo sevenDepositInfo = null;
        if (SevenDepositModule.hasReward.Value == 0 || SevenDepositModule.rewardId.Value == 0)
        {
            return false;
        }
        // Looks for the row of the current rewardId whose Day equals rewardIndex + 1, so
        // rewardIndex 2 picks Day 3. The result is true once depositCount reaches that row's Num.
        sevenDepositInfo = GetSevenDepositInfosByID().Find(info =>
        {
            return  info.Day == Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value + 1;
        });

        return SevenDepositModule.depositCount.Value >= sevenDepositInfo.Num;
    }

    public bool IsContainSpecificInfoByID()
    {
        if (SevenDepositModule.rewardId.Value == 0)
        {
            return false;
        }
        // True only when rewardId is nonzero and some seven-deposit config row has that ID.
        return null != StaticData.ms_sevenDepositConfig.Find(info =>
        {
            return info.ID == SevenDepositModule.rewardId.Value;
        });
    }

    public List<SevenDepositInfo> GetSevenDepositInfosByID()
    {
        // Returns null, not an empty list, when rewardId is 0; otherwise returns every config row
        // sharing the ID.
        if (SevenDepositModule.rewardId.Value == 0)
        {
            return null;
        }
        return StaticData.ms_sevenDepositConfig.FindAll(info =>
        {
            return info.ID == SevenDepositModule.rewardId.Value;
        });

    }
    public void CheckRedPoint()
    {
        var redPointModule = TCG.DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        // Nothing is updated until the red point module has its list.
        if (redPointModule.redPointList != null)
        {
            RedPointData data = new RedPointData(RedPointData.Type.DailyWelfare_MonthSing, 0, !AdvanceRewardMdule.HasSignedToday.Value ? 1 : 0);
            redPointModule.UpdateRedPointData(data);
            // Because Rs is false, GiftReward_Level is set to 0 and DailyWelfare_Help follows only
            // the sign state: it is 1 while today is unsigned.
            bool Rs = false;   //暂时屏蔽红点
            data = new RedPointData(RedPointData.Type.GiftReward_Level, 0, Rs ? 1 : 0);
            redPointModule.UpdateRedPointData(data);
            data = new RedPointData(RedPointData.Type.DailyWelfare_Help, 0, (!AdvanceRewardMdule.HasSignedToday.Value || Rs) ? 1 : 0);
            redPointModule.UpdateRedPointData(data);
        }
    }

    public void Dispose()
    {
        // Reading MonthSignInfos here builds the map if it does not exist yet. The level rewards
        // live in StaticData, so without this reset their flags would carry over to whatever reads
        // them next.
        foreach (var monthSigns in this.MonthSignInfos)
        {
            foreach (var monthSign in monthSigns.Value)
            {
                monthSign.Value.IsSigned.Value = false;
                monthSign.Value.Signable.Value = false;
            }
        }
        foreach (var level in StaticData.ms_levelRewardInfos)
        {
            level.Value.CanRetrive.Value = false;
            level.Value.HasRetrive.Value = false;
        }

    }
}
