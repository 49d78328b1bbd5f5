/*
 * Cell component of CustomGrid: it keeps its owning grid and, whenever its data index is set,
 * moves to the matching cell position and asks the grid's callback to fill it.
 */
using UnityEngine;

public class CustomItem : TemplateBase
{
    private CustomGrid m_grid;

    public CustomItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// m_grid must be set before index, because the index setter reads it.
    /// </summary>
    public void Init(CustomGrid grid, int index)
    {
        m_grid = grid;
        this.index = index;
    }

    private int m_index = -1;
    public int index
    {
        get
        {
            return m_index;
        }
        set
        {
            m_index = value;

            /// 直接把位置计算放到Index设置里了。
            Vector3 localPos = m_grid.GetLocalPosByIdx(m_index);
            transform.localPosition = localPos;
            // -1 marks a recycled item: it is still positioned, but no refresh is requested.
            if (m_grid.onRefreshItem != null && m_index > -1)
            {
                m_grid.onRefreshItem(gameObject, value);
            }
        }
    }
}
