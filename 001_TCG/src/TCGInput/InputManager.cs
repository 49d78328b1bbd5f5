using UnityEngine;

namespace TCGInput
{
    /// <summary>
    /// 输入管理：每帧由 Globals 驱动，记录当前按下的触点（鼠标左键）及其起点和位移。
    /// Clear drops the touch in progress, so a press that began on a screen being left does not
    /// carry into the next one.
    /// </summary>
    public class InputManager : Singleton<InputManager>
    {
        private bool m_bInit = false;
        private bool m_bPressed = false;
        private Vector3 m_vecPressPos = Vector3.zero;
        private Vector3 m_vecDelta = Vector3.zero;

        public void Init()
        {
            m_bInit = true;
            Clear();
        }

        public void Update()
        {
            if (!m_bInit)
                return;

            if (Input.GetMouseButton(0))
            {
                if (!m_bPressed)
                {
                    m_bPressed = true;
                    m_vecPressPos = Input.mousePosition;
                }
                m_vecDelta = Input.mousePosition - m_vecPressPos;
            }
            else
            {
                m_bPressed = false;
                m_vecDelta = Vector3.zero;
            }
        }

        public void Clear()
        {
            m_bPressed = false;
            m_vecPressPos = Vector3.zero;
            m_vecDelta = Vector3.zero;
        }
    }
}
