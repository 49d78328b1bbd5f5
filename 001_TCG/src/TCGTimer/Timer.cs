using System;
using System.Collections.Generic;

namespace TCGTimer
{
    /// <summary>
    /// 全局定时器，由 Globals.Update 每帧驱动。
    /// Each listener fires once, on the first Update at or after its time, and is then removed.
    /// A listener added by a firing callback waits for the next Update.
    /// </summary>
    public static class Timer
    {
        private static readonly List<TimeListener> m_listListener = new List<TimeListener>();

        /// <summary>
        /// 服务器当前时间（时间戳，秒）
        /// </summary>
        public static int ServerTime
        {
            get { return TimeMgr.CurrentTime; }
        }

        public static TimeListener AddTimeListener(Action action, DateTime fireTime, TimerListerType type)
        {
            TimeListener listener = new TimeListener(action, fireTime, type);
            m_listListener.Add(listener);
            return listener;
        }

        /// <summary>
        /// Fires after fSeconds of game time; zero or less fires on the next Update.
        /// </summary>
        public static TimeListener AddTimeListener(Action action, float fSeconds, TimerListerType type)
        {
            TimeListener listener = new TimeListener(action, fSeconds, type);
            m_listListener.Add(listener);
            return listener;
        }

        public static bool Contain(TimeListener listener)
        {
            return listener != null && m_listListener.Contains(listener);
        }

        public static void RemoveListener(TimeListener listener)
        {
            if (listener != null)
                m_listListener.Remove(listener);
        }

        /// <summary>
        /// Removes every pending listener of the type.
        /// </summary>
        public static void DeleteTimeListener(TimerListerType type)
        {
            m_listListener.RemoveAll(listener => listener.Type == type);
        }

        public static void Update()
        {
            if (m_listListener.Count == 0)
                return;

            List<TimeListener> listDue = m_listListener.FindAll(listener => listener.IsDue());
            for (int i = 0; i < listDue.Count; i++)
            {
                // A callback run earlier in this pass may have removed it.
                if (!m_listListener.Remove(listDue[i]))
                    continue;
                listDue[i].Fire();
            }
        }
    }
}
