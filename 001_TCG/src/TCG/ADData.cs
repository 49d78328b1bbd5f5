/*
 * Two data containers for advertisement entries, each with the same seven handlers: ID, start
 * date, icon path, name, end time, open time and target UI. AdInfo fills itself from an ADConfig
 * row, while ADData marks each handler with InjectData for binding into views.
 */
using UnityEngine;
using TCG;
using tcgData;
using tcgNetwork;

namespace TCG
{
	/// <summary>
	/// 广告每条数据
	/// </summary>
	public class AdInfo:DataContainer
	{
		public NumDataHandler<int>	      nId;                      //序号标识符
		public StrDataHandler		      nDate;                    //开始时间
		public StrDataHandler		      nIcon;                    //图片地址
		public StrDataHandler		      nADname;                  //广告名
		public StrDataHandler		      nEndTime;                 //结束时间
		public StrDataHandler		      nOpenTime;                //开启时间  
		public NumDataHandler<int>	      nJumpUI;                  //跳转界面


        public void Parse(ADConfig config)
		{
			 nId.Value    = config.ID;
			 nDate.Value    = config.Date;
			 nIcon.Value    = config.Icon;			
             // The name is the only field passed through MultiLanguageMgr, so it holds the
             // localized string for config.ADName rather than the raw value.
             nADname.Value  =MultiLanguageMgr.Instance.GetStr(config.ADName);
			 nEndTime.Value   = config.EndTime;
			 nOpenTime.Value   = config.OpenTime;
			 nJumpUI.Value  = config.UI;
        }
	}

	public class ADData : DataContainer
	{
		[InjectData] public NumDataHandler<int>	   nId;                      //序号标识符
		[InjectData]public StrDataHandler		   nDate;                    //开始时间
		[InjectData]public StrDataHandler		   nIcon;                    //图片地址
		[InjectData]public StrDataHandler		   nADname;                  //广告名
		[InjectData]public StrDataHandler		   nEndTime;                 //结束时间
		[InjectData]public StrDataHandler		   nOpenTime;                //开启时间  
		[InjectData]public NumDataHandler<int>	   nJumpUI;                  //跳转界面

	}
}
