using System;
using System.Collections.Generic;

using UnityEngine;

namespace TCGTimer
{
    /// <summary>
    /// One pending call of Timer. It is due either at a server-zone clock time (TimeMgr's clock) or
    /// after a number of game seconds (Time.time, so it follows the game speed). Disposing it
    /// removes it from Timer; AddTo ties it to a view's disposables.
    /// </summary>
    public class TimeListener : IDisposable
    {
        private readonly Action m_action;
        private readonly TimerListerType m_type;
        private readonly bool m_bByClock;
        private readonly DateTime m_dtFireTime;
        private readonly float m_fFireTime;

        public TimeListener(Action action, DateTime fireTime, TimerListerType type)
        {
            m_action = action;
            m_type = type;
            m_bByClock = true;
            m_dtFireTime = fireTime;
        }

        public TimeListener(Action action, float fSeconds, TimerListerType type)
        {
            m_action = action;
            m_type = type;
            m_bByClock = false;
            m_fFireTime = Time.time + fSeconds;
        }

        public TimerListerType Type
        {
            get { return m_type; }
        }

        public bool IsDue()
        {
            if (m_bByClock)
                return TimeMgr.CurrentDateTime >= m_dtFireTime;
            return Time.time >= m_fFireTime;
        }

        public void Fire()
        {
            if (m_action != null)
                m_action();
        }

        public void Dispose()
        {
            Timer.RemoveListener(this);
        }

        /// <summary>
        /// Puts the listener among a view's disposables, so it is removed when the view goes.
        /// </summary>
        public TimeListener AddTo(ICollection<IDisposable> disposables)
        {
            disposables.Add(this);
            return this;
        }
    }
}
