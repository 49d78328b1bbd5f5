using System;
using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// All red points of the client, one RedPointData per number of RedPointData.Type, kept at the
    /// index of that number, so the views bound to an entry see every later update.
    /// </summary>
    public class RedPointModule : DataContainer
    {
        public ListDataHandler<RedPointData> redPointList;

        public RedPointModule()
        {
            int max = 0;
            foreach (int value in Enum.GetValues(typeof(RedPointData.Type)))
            {
                max = Math.Max(max, value);
            }
            List<RedPointData> list = new List<RedPointData>(max + 1);
            for (int i = 0; i <= max; i++)
            {
                list.Add(new RedPointData((RedPointData.Type)i, 0, 0));
            }
            redPointList.Value = list;
        }

        /// <summary>
        /// The kept entry of that kind.
        /// </summary>
        public RedPointData GetRedPointData(RedPointData.Type type)
        {
            int index = (int)type;
            if (redPointList.Value == null || index <= 0 || index >= redPointList.Value.Count)
            {
                return null;
            }
            return redPointList.Value[index];
        }

        /// <summary>
        /// Copies the number and show state of data into the kept entry of its kind.
        /// </summary>
        public void UpdateRedPointData(RedPointData data)
        {
            RedPointData kept = GetRedPointData((RedPointData.Type)data.type.Value);
            if (kept == null)
            {
                LogMgr.Log("RedPointModule: no red point of type " + data.type.Value);
                return;
            }
            kept.num.Value = data.num.Value;
            kept.showStatus.Value = data.showStatus.Value;
        }

        /// <summary>
        /// A summary badge shows while any of the targets shows. True when that differs from what
        /// it shows now; nChangeState is then the state it should take.
        /// </summary>
        public bool IsChangeShowStatus(RedPointData.Type type, RedPointData.Type[] targets, out int nChangeState)
        {
            nChangeState = 0;
            foreach (RedPointData.Type target in targets)
            {
                RedPointData data = GetRedPointData(target);
                if (data != null && data.showStatus.Value != 0)
                {
                    nChangeState = 1;
                    break;
                }
            }
            RedPointData kept = GetRedPointData(type);
            return kept != null && kept.showStatus.Value != nChangeState;
        }
    }
}
