/*
 * Shows a rotating advertisement banner. It collects the ads in StaticData.ms_ADInfo whose
 * month/day open and end dates include today's server date, sorts them by descending id, keeps at
 * most five and shows the first. The chosen TCG.AdInfo is copied field by field into the shared
 * TCG.ADData module by adinject, and the RespondData handlers tied to that module refresh the icon
 * and label. The arrow buttons move a 1-based index through the list with wraparound and inject
 * the chosen ad again. Dates carry no year, so CountYear picks one from the server clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TemplateADUI : TemplateBase
{
	
    private const string AD_PATH = "Opening/Ad/";

	// Ctor
	public TemplateADUI() : base(UIDefine.UI_DEPTH.TEMPLATE) 
	{
	}

    [TCG.InjectData]
    TCG.AdInfo _INFO = new TCG.AdInfo();

    /// <summary>
    /// Shared data module from the global repository; adinject writes into it, and the RespondData
    /// handlers below are tied to its nIcon and nADname fields.
    /// </summary>
    TCG.ADData _datainfo = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ADData>();

    /// <summary>
    /// 1-based position of the shown ad in idlist; it runs from 1 to idlist.Count and index Adcount
    /// - 1 is read.
    /// </summary>
    private int Adcount;
	// safe Start
	protected override void OnSafeStart() 
	{
        // Null when no ad is open now; otherwise at most five ids, highest first, so idlist[0] is
        // the largest open id.
        List<int> idlist = OutputADOrder(ADOrderInStatic());
        if (idlist != null)
        {
            // With no open ad, _INFO keeps the empty AdInfo it was created with.
            StaticData.ms_ADInfo.TryGetValue(idlist[0], out _INFO);
        }

        Adcount = 1;
        // Arrows appear only when there is more than one ad to cycle through.
        MGUtility.GetObj(this.gameObject, "LeftArrow").SetActive(idlist != null && idlist.Count > 1 ? true : false);
        MGUtility.GetObj(this.gameObject, "RightArrow").SetActive(idlist != null && idlist.Count > 1 ? true : false);

        adinject(_INFO, _datainfo);

		// Hides the announce icon and queues at most one popup: the seven-bag window when it is
		// not over and has something new, otherwise the month sign window if today is not signed.
		this.RespondData<UITexture>("AnounceIcon", _datainfo, "nIcon", (TCG.ViewHandlerArgs<UITexture> go) =>
		{
            MGUtility.GetObj(this.gameObject, "AnounceIcon").SetActive(false);
            if (!Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value && Globals.Instance.m_SevenBagMgr.isHaveNew.Value == true)
            {
                Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true);
            }
            else if (Globals.Instance.m_AdvanceRewardMgr.IsSignedToday == false) //月签
            {
                Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.MONTH_SIGN, true);
            }
		});

        this.RespondData<UILabel>("AnounceLab", _datainfo, "nADname", (TCG.ViewHandlerArgs<UILabel> go) =>
        {
            // Reads _INFO rather than _datainfo, giving "date name" of the ad most recently looked
            // up.
            MGUtility.GetCompt<UILabel>(this.gameObject, "AnounceLab").text = _INFO.nDate.Value + " " +  _INFO.nADname.Value;
        });
        
        RespondButtonClick("LeftArrow", delegate(GameObject go)
        {
            _INFO = null;
            if (idlist == null)
            {
                return;
            }
            // Stepping left from the first ad wraps to the last: with three ads, Adcount 1 becomes
            // 3 and idlist[2] is shown; otherwise the index drops by one.
            if (Adcount == 1)
            {
                Adcount = idlist.Count;
                StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
                adinject(_INFO, _datainfo);
            }
            else if (Adcount > 1)
            {
                Adcount = Adcount - 1;
                StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
                adinject(_INFO, _datainfo);
            }
        });

        RespondButtonClick("RightArrow", delegate(GameObject go)
        {
            _INFO = null;
            if (idlist == null)
            {
                return;
            }
            // Stepping right from the last ad wraps to the first: with three ads, Adcount 3
            // becomes 1 and idlist[0] is shown.
            if (Adcount == idlist.Count)
            {
                Adcount = 1;
                StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
                adinject(_INFO, _datainfo);
            }
            else if (Adcount < idlist.Count)
            {
                Adcount = Adcount + 1;
                StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
                adinject(_INFO, _datainfo);
            }
        });

        RespondButtonClick("AnounceIcon", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutActivity, false);
        });
		
	}

    /// <summary>
    /// Turns a "month/day" string into midnight of that date, with the year from CountYear: for
    /// "2/10", nums is ["2","10"] and num becomes [year, 2, 10]. Expects exactly two parts. Null or
    /// empty gives DateTime.MinValue, which ADOrderInStatic reads as no limit.
    /// </summary>
    private DateTime ParseTime(string date)
    {
        if (date == null || String.IsNullOrEmpty(date))
        {
            return DateTime.MinValue;
        }
        string[] nums = date.Split('/');
        List<int> num = new List<int>();
        num.Add(CountYear(nums[0]));//年

        foreach (var a in nums)
        {
            num.Add(int.Parse(a));
        }//月和日
        DateTime d1 = new DateTime(num[0], num[1], num[2], 0, 0, 0);
        return d1;
    }

    /// <summary>
    /// Returns [year, month, day] of the server time converted from m_nServerTime.
    /// </summary>
    private List<int> CountNowTime()
    {
        DateTime nownow = TimeMgr.TimeStamp2ServerDateTime(Globals.Instance.m_userData.m_nServerTime);
        List<int> nowtime = new List<int>();
        nowtime.Add(nownow.Year);
        nowtime.Add(nownow.Month);
        nowtime.Add(nownow.Day);
        return nowtime;
    }

    /// <summary>
    /// A month before April read in October or later belongs to next year: "2/10" read in November
    /// of year Y gives Y+1. A month after September read before April belongs to last year.
    /// </summary>
    private int CountYear(string month)
    {
        // timenow[0] is the year and timenow[1] the month; a month between 4 and 9, e.g. "5/1"
        // read in June, keeps the current year.
        List<int> timenow = CountNowTime();
        if (int.Parse(month) < 4 && timenow[1] > 9)
        {
            return timenow[0] + 1;
        }
        if (int.Parse(month) > 9 && timenow[1] < 4)
        {
            return timenow[0] - 1;
        }
        return timenow[0];
    }

    private List<int> ADOrderInStatic()
    {
        List<int> customslist = new List<int>();

        TCG.AdInfo ad2 = new TCG.AdInfo();

        foreach (int id in StaticData.ms_ADInfo.Keys)
        {
            ad2 = null;
            StaticData.ms_ADInfo.TryGetValue(id, out ad2);
            // Skips ads whose open date is still later than the server time.
            if (ParseTime(ad2.nOpenTime.Value) != DateTime.MinValue && ParseTime(ad2.nOpenTime.Value) > TimeMgr.TimeStamp2ServerDateTime(Globals.Instance.m_userData.m_nServerTime))
            {
                continue;
            }
            // The end date is read as midnight at the start of its day, so an ad is dropped as
            // soon as server time passes that midnight.
            if (ParseTime(ad2.nEndTime.Value) != DateTime.MinValue && ParseTime(ad2.nEndTime.Value) < TimeMgr.TimeStamp2ServerDateTime(Globals.Instance.m_userData.m_nServerTime))
            {
                continue;
            }
            customslist.Add(id);
        }

        // An empty result becomes null, which OutputADOrder and OnSafeStart test for.
        if (customslist.Count > 0)
        {
            return customslist;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Sorts the list in place (ids1 is the same list), highest first, and keeps the first five:
    /// [3,7,1,9,4,8] gives [9,8,7,4,3]; the break fires once the fifth id is added.
    /// </summary>
    private List<int> OutputADOrder(List<int> ids)
    {
        if (ids == null)
        {
            return null;
        }

        List<int> ids1 = ids;
        List<int> Listforoutput = new List<int>();

        ids.Sort();
        ids.Reverse();
        for (int i = 0; i < ids1.Count; i++)
        {
            Listforoutput.Add(ids1[i]);
            if (Listforoutput.Count > 4)
            {
                break;
            }
        }
        return Listforoutput;
    }

    /// <summary>
    /// Copies the seven ad fields into the shared module that the RespondData handlers in
    /// OnSafeStart are tied to.
    /// </summary>
    private void adinject(TCG.AdInfo info1, TCG.ADData info2)
    {
        info2.nId.Value = info1.nId.Value;
        info2.nDate.Value = info1.nDate.Value;
        info2.nIcon.Value = info1.nIcon.Value;
        info2.nADname.Value = info1.nADname.Value;
        info2.nEndTime.Value = info1.nEndTime.Value;
        info2.nOpenTime.Value = info1.nOpenTime.Value;
        info2.nJumpUI.Value = info1.nJumpUI.Value;
    }

}
