/*
 * Shows a long list in an NGUI scroll view while creating only enough items to cover the visible
 * rows plus one. Init finds the enclosing UIScrollView, sizes its drag bounds for the full data
 * count and hooks the panel's clip-move event, so every scroll runs Validate. Validate works out
 * the window of visible data indices. It moves items outside that window into a reuse queue and
 * gives each missing index an item from the queue or a new clone of the template. Assigning
 * CustomItem.index places the item and asks the caller to fill it through onRefreshItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomGrid : UIWidgetContainer
{
    /// <summary>
    /// 刷新回调
    /// </summary>
    public delegate void OnRefreshItem(GameObject go, int dataIndex);

    /// <summary>
    /// Prefab cloned by CreateItem when the reuse queue is empty; it must be set here or through
    /// SetTemplate before Init.
    /// </summary>
    [SerializeField]
    private GameObject m_templateItem;
    /// <summary>
    /// Sets template and layout together; call it before Init, since InitView derives the visible
    /// line count from cell height and vertical spacing.
    /// </summary>
    public void SetTemplate(GameObject template, int column, int cellHeight, int cellWidth, float verSpace = 0, float horSpace = 0)
    {
        m_templateItem = template;
        m_column = column;
        m_cellHeight = cellHeight;
        m_cellWidth = cellWidth;
        m_verSpace = verSpace;
        m_horSpace = horSpace;
    }

    public void SetTemplate(GameObject template)
    {
        m_templateItem = template;
    }

    [SerializeField]
    private float m_verSpace;

    [SerializeField]
    private float m_horSpace;

    // 高度
    private float m_height;

    [SerializeField]
    private int m_cellHeight = 60;

    [SerializeField]
    private int m_cellWidth = 200;

    /// <summary>
    /// Items per row, limited to 1 to 10 in the inspector; every conversion between index and row
    /// divides by it.
    /// </summary>
    [SerializeField, Range(1, 10)]
    private int m_column = 2;

    public float cellHeight
    {
        get
        {
            return m_cellHeight;
        }
    }

    /// <summary>
    /// Counts active items, capped at the visible capacity m_maxCount.
    /// </summary>
    public int getChildCount
    {
        get
        {
            return m_itemList.Count < m_maxCount ? m_itemList.Count : m_maxCount;

        }
    }

    // 可见行数
    private int m_maxLine;

    // 可见个体数量
    private int m_maxCount;

    /// <summary>
    /// Items currently showing a data index, kept in the order they were added, not in data order.
    /// </summary>
    private List<CustomItem> m_itemList;

    /// <summary>
    /// Recycled items: their index is -1 and they stay active until CreateItem reuses them.
    /// </summary>
    private Queue<CustomItem> m_cacheItem;

    private UIScrollView mDrag;

    private Vector3 defaultVec;

    /// <summary>
    /// Total number of data entries; set only by UpdateBounds, and Validate never shows an index at
    /// or above it.
    /// </summary>
    private int m_dataCount;

    private UIPanel m_panel;

    /// <summary>
    /// Assign before Init so the first items created are filled.
    /// </summary>
    public OnRefreshItem onRefreshItem;

    /// <summary>
    /// Creates the item collections, so Init, Clear and everything else that touches them need
    /// Awake to have run.
    /// </summary>
    private void Awake()
    {
        m_itemList = new List<CustomItem>();
        m_cacheItem = new Queue<CustomItem>();
        defaultVec = new Vector3(0, m_cellHeight + m_verSpace, 0);
        _transform = transform;
    }

    private Vector3 m_offset;

    /// <summary>
    /// Empties both collections without destroying existing children, then binds the grid to the
    /// nearest UIScrollView above it and that view's UIPanel.
    /// </summary>
    private void InitView()
    {
        m_cacheItem.Clear();
        m_itemList.Clear();

        mDrag = NGUITools.FindInParents<UIScrollView>(gameObject);
        m_panel = mDrag.GetComponent<UIPanel>();

        m_panel.onClipMove += OnMove;
        m_height = m_panel.height;
        // Example: panel height 300, cell height 60, no spacing: 300 / 60 = 5, plus 1 gives 6
        // lines; with 2 columns m_maxCount is 12.
        m_maxLine = Mathf.CeilToInt(m_height / (m_cellHeight + m_verSpace)) + 1;// 需要比实际大1,要不然滚动的时候会空出一格
        m_maxCount = m_maxLine * m_column;
    }

    private void OnMove(UIPanel panel)
    {
        Validate();
    }

    /// <summary>
    /// Stores the new data count and sizes the scroll view's bounds to the height of all rows, so
    /// dragging stops at the last row.
    /// </summary>
    private void UpdateBounds(int count)
    {
        m_dataCount = count;

        Vector3 newPos;
        newPos = new Vector3();

        newPos.x = -transform.localPosition.x;
        // Example: 5 items in 2 columns make ceil(2.5) = 3 rows; with height 60 and no spacing the
        // lower point sits 180 below the grid's local y.
        newPos.y = transform.localPosition.y - Mathf.FloorToInt(Mathf.CeilToInt((float)count / m_column) * (m_cellHeight + m_verSpace));
        newPos.z = transform.localPosition.z;

        Bounds b = new Bounds(newPos, Vector3.one);
        // Including the grid's own position stretches the box from the top row down to the last
        // row.
        b.Encapsulate(transform.localPosition);

        mDrag.bounds = b;
        mDrag.UpdateScrollbars(true);
        mDrag.RestrictWithinBounds(true);// 重新规划位置，已显示目前所有对象
    }

    /// <summary>
    /// Destroys every child and empties both collections; Unity destroys objects at the end of the
    /// frame, so childCount stays fixed during the loop. The data count and bounds are left as they
    /// were.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < _transform.childCount; i++)
        {
            GameObject.Destroy(_transform.GetChild(i).gameObject);
        }
        m_cacheItem.Clear();
        m_itemList.Clear();
    }


    /// <summary>
    /// Returns the panel to its origin with zero clip offset; with a zero m_offset, Validate then
    /// starts the window at row 0.
    /// </summary>
    public void Reposition()
    {
        m_panel.cachedTransform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector2.zero;
    }

    /// <summary>
    /// Inserts a data entry at idx; idx may equal the data count, which appends.
    /// </summary>
    public void AddItem(int idx)
    {
        if (idx > m_dataCount|| idx < 0)
        {
            return;
        }

        bool resize = false;
        // Checked against the old count before UpdateBounds raises it: resize is set when some
        // active item shows the last entry, that is, when the window reaches the end of the data.
        for (int i = m_itemList.Count - 1; i >= 0; i--)
        {
            CustomItem child = m_itemList[i];
            int mDataIndex = child.index;
            if (mDataIndex >= m_dataCount - 1)
            {
                resize = true;
                break;
            }
        }

        UpdateBounds(m_dataCount + 1);
        if (resize)
        {
            // Each item at or after idx moves one slot on, and assigning index repositions and
            // refreshes it; Validate then drops items pushed past the window and fills gaps.
            for (int i = 0; i < m_itemList.Count; i++)
            {
                CustomItem child = m_itemList[i];
                int mDataIndex = child.index;
                if (mDataIndex >= idx)
                {
                    child.index=mDataIndex+1;
                }
                child = null;
            }
            Validate();
        }
        else
        {
            // Reassigning the unchanged index reruns the setter, so these items are repositioned
            // in place and refreshed.
            for (int i = 0; i < m_itemList.Count; i++)
            {
                CustomItem child = m_itemList[i];
                int mDataIndex = child.index;
                if (mDataIndex >= idx)
                {
                    child.index = mDataIndex;
                }
                child = null;
            }
        }
 

    }

    /// <summary>
    /// Removes data entry idx, which must be below the current data count.
    /// </summary>
    public void DeleteItem(int idx)
    {
        if (idx < 0 || idx >= m_dataCount)
        {
            return;
        }

        // True when the active items already cover all the data; the deleted item is then
        // destroyed rather than queued for reuse.
        bool resize = m_itemList.Count >= m_dataCount;

        UpdateBounds(m_dataCount -1);
        // Runs backwards so removing from m_itemList skips nothing; items after idx move back one
        // slot, which repositions and refreshes them through the index setter.
        for (int i = m_itemList.Count - 1; i >= 0; i--)
        {
            CustomItem child = m_itemList[i];
            int mDataIndex = child.index;
            if (mDataIndex == idx)
            {
                m_itemList.Remove(child);
                if (resize)
                {
                    GameObject.Destroy(child.gameObject);
                }
                else
                {
                    child.index = -1;
                    m_cacheItem.Enqueue(child);
                }

            }
            if (mDataIndex > idx)
            {
                child.index -= 1;
            }
        }
        // Fills the slot at the end of the window that the shift left empty.
        Validate();
    }

    /// <summary>
    /// Call after Awake and after the template is set. Validate subtracts offset from the panel
    /// position, which shifts where row 0 is taken to begin.
    /// </summary>
    public void Init(int count, Vector3 offset)
    {
        m_offset = offset;
        InitView();
        UpdateBounds(count);
        Validate();
    }

    public void Init(int count)
    {
        m_offset = Vector3.zero;
        InitView();
        UpdateBounds(count);
        Validate();
    }

    /// <summary>
    /// Transforms of active items only, in m_itemList order, not data order.
    /// </summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < m_itemList.Count; ++i)
        {
            list.Add(m_itemList[i].transform);
        }
        return list;
    }

    /// <summary>
    /// idx is a position in m_itemList, not a data index; an out-of-range position gives null.
    /// </summary>
    public Transform GetChild(int idx)
    {
        if (idx < 0 || idx >= m_itemList.Count)
            return null;

        return m_itemList[idx].transform;
    }

    /// <summary>
    /// Makes the active items match the window of data indices visible at the panel's current
    /// position.
    /// </summary>
    private void Validate()
    {

        /// 刷新显示
        Vector3 vPos = m_panel.cachedTransform.localPosition - m_offset;
        // Subtracting half a row before rounding gives in effect the number of whole rows scrolled
        // past. Example: row height 60, panel y 100: fY = 70, 70 / 60 rounds to 1, so with 2
        // columns beginIdx is 2 and endIdx is min(dataCount, 2 + m_maxCount).
        float fY = Mathf.Max(vPos.y - (m_cellHeight + m_verSpace) * 0.5f, 0f);
        int nindex = Mathf.RoundToInt(fY / (m_cellHeight + m_verSpace));
        int nAddIndex = nindex * m_column;
        int beginIdx = nAddIndex;
        int endIdx = Mathf.Min(m_dataCount, nAddIndex + m_maxCount);

        /// 不可见tag起点
        for (int i = m_itemList.Count - 1; i >= 0; i--)
        {
            CustomItem child = m_itemList[i];
            int mDataIndex = child.index;
            if (mDataIndex < beginIdx || (mDataIndex) >= endIdx)
            {
                child.index=(-1);
                m_itemList.Remove(child);
                m_cacheItem.Enqueue(child);
            }
        }

        /// 可见tag终点
        for (int i = beginIdx; i < endIdx; i++)
        {
            if (i >= m_dataCount)
            {
                continue;
            }
            // Indices already shown keep their item, so only newly visible indices trigger a
            // refresh.
            if (IsExistDataByDataIndex(i))
            {
                continue;
            }
            CreateItem(i);
        }
    }

    /// <summary>
    /// 获取索引对应的位置
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public Vector3 GetLocalPosByIdx(int idx)
    {
        // Column is idx modulo m_column and row is idx divided by it, rows going down. Example: 2
        // columns, width 200, height 60, no spacing: idx 5 is column 1, row 2, giving (200, -120,
        // 0). For -1, truncating division gives column -1 and row 0, one cell left of the first.
        Vector3 pos = new Vector3(idx % m_column * (m_cellWidth + m_horSpace), idx / m_column * -(m_cellHeight + m_verSpace), 0);
        return pos;
    }

    private bool IsExistDataByDataIndex(int dataIndex)
    {
        if (m_itemList == null || m_itemList.Count <= 0)
        {
            return false;
        }

        // Linear scan over the active items, which number at most a few screens' worth.
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].index == dataIndex)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 实例化模板并挂到父节点下
    /// </summary>
    /// <param name="goPrefab"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    private GameObject AddChild(GameObject goPrefab, Transform parent)
    {
        // Logs and returns null when the template or parent is null.
        if (goPrefab == null || parent == null)
        {
            Debug.LogError("异常。UIWarpContent.cs addChild(goPrefab = null  || parent = null)");
            return null;
        }

        var go = GameObject.Instantiate(goPrefab) as GameObject;
        /// 和p父节点的layer一样，被层级的layer皿响
        go.layer = parent.gameObject.layer;
        /// 不改本地transform信息
        go.transform.SetParent(parent, false);

        return go;
    }

    private void CreateItem(int dataIdx)
    {
        CustomItem item;
        // A queued item is reused first; a new clone is made only when the queue is empty.
        if (m_cacheItem.Count > 0)
        {
            item = m_cacheItem.Dequeue();
        }
        else
        {
            GameObject childGo = AddChild(m_templateItem, transform);
            item = childGo.GetComponent<CustomItem>();

            /// 没挂载用于外部调用的信息类的时候，在item上挂载一个CustomItem
            if (item == null)
            {
                item = childGo.AddComponent<CustomItem>();
            }
        }

        // Clones copy the template's active state, so the item is activated in case the template
        // was inactive.
        item.gameObject.SetActive(true);
        // Init assigns the index, which positions the item and fires onRefreshItem before it joins
        // m_itemList.
        item.Init(this, dataIdx);
        m_itemList.Add(item);
    }

    /// <summary>
    /// Cached in Awake; Clear iterates its children.
    /// </summary>
    private Transform _transform;
}
