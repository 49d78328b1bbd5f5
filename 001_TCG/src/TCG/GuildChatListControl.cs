/*
 * Keeps an NGUI table of guild chat items in step with a chat list, showing at most the 50 newest.
 * UpdateList first merges the incoming list into displayList through Diff. Once Start has run,
 * Redraw reconciles the GameObjects in displayDict against displayList: it destroys entries no
 * longer listed, rebinds text items, creates items for new entries and repositions the table.
 * Updates that arrive before Start only change displayList, and Start draws them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace TCG {
public class GuildChatListControl : MonoBehaviour
{
    List<IDataModule> displayList = new List<IDataModule>();
    Dictionary<IDataModule, GameObject> displayDict = new Dictionary<IDataModule, GameObject>();
    private UITable _uiTable;
    private UIScrollView _uiScroll;

    private const int MAX_DISPLAY = 50;
    private bool inited;

    void Awake()
    {
        _uiTable = GetComponent<UITable>();
        _uiScroll = GetComponent<UIScrollView>();
    }

    void Start()
    {     
        inited = true;
        Redraw();
    }

    public void UpdateList(List<IDataModule> chatList)
    {
        Diff(chatList ?? new List<IDataModule>(0));
        if(inited)
        {
            Redraw();
        }
    }

    /// <summary>
    /// Picks a prefab by data type and, for guild messages, by rtype. The player's own text
    /// messages get a different prefab from other players'. Any other type or rtype yields null.
    /// </summary>
    GameObject CreateItem(IDataModule mdl)
    {
        if (mdl is ChangeSoulInfoData)
            return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatOrderItem", mdl);

        if (mdl is GuildInteractiveData)
        {
            GuildInteractiveData _mdl = mdl as GuildInteractiveData;
            if (_mdl.rtype.Value == (int)MsgType.MessageTypeText)
            {
                if (_mdl.uid.Value == Globals.Instance.m_userData.m_nUserID)
                    return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatMyWordItem", mdl);
                else
                    return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatOthersWordItem", mdl);
            }
            else if (_mdl.rtype.Value == (int)MsgType.MessageTypeLike)
                return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatShareItem", mdl);
            else if (_mdl.rtype.Value == (int)MsgType.MessageTypeCompetition)//有在线竞技
                return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatVSItem", mdl);
            else if (_mdl.rtype.Value == (int)MsgType.MessageTypeCompResult)//竞技结果
                return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatVSResultItem", mdl);
            else if (_mdl.rtype.Value == (int)MsgType.MessageTypeApply)// 申请入公会成功
                return UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatApply", mdl);
        }
        return null;
    }

    /// <summary>
    /// The new item is parented under the table with zero position and unit scale, and Reposition
    /// lays it out afterwards.
    /// </summary>
    void AddItem(IDataModule mdl)
    {
        GameObject itemObj = CreateItem(mdl);
        itemObj.transform.SetParent(_uiTable.transform);
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        displayDict.Add(mdl, itemObj);
    }

    /// <summary>
    /// mdl must be a key in displayDict, or the indexer throws KeyNotFoundException.
    /// </summary>
    void RemoveItem(IDataModule mdl)
    {
        NGUITools.DestroyImmediate(displayDict[mdl]);
        displayDict.Remove(mdl);

    }

    void Redraw()
    {
        List<IDataModule> removeList = new List<IDataModule>();
        // Removals are collected and applied after the loop, because changing displayDict while
        // indexing it with ElementAt would shift the indexes.
        for (int i = 0; i < displayDict.Count; ++i)
        {
            KeyValuePair<IDataModule, GameObject> item = displayDict.ElementAt(i);
            if (displayList.IndexOf(item.Key) == -1)
            {
                removeList.Add(item.Key);
            }

            if (item.Key is ChangeSoulInfoData)
                continue;

            GuildInteractiveData _item = item.Key as GuildInteractiveData;
            if(_item == null)
            {
                continue;
            }
            // Shown text items are rebound on every redraw, including ones about to be removed.
            if(_item.rtype.Value == (int)MsgType.MessageTypeText)
            {
                item.Value.GetComponent<TemplateLabelandFram>().Rebind();
            }
        }


        for (int i = 0; i < removeList.Count; ++i) //remove
        {
            RemoveItem(removeList[i]);
        }

        for (int i = 0; i < displayList.Count; ++i) //add
        {
            IDataModule mdl = displayList[i];

            if (!displayDict.ContainsKey(mdl))
            {
                AddItem(mdl);
            }
        }


        _uiTable.Reposition();
    }

    void Diff(List<IDataModule> chatList)
    {
        List<IDataModule> removeList = displayList.FindAll(mdl => chatList.IndexOf(mdl) == -1);
        foreach (IDataModule mdl in removeList)
        {
            displayList.Remove(mdl);
        }

        // New entries begin right after the last displayed module's position in chatList. That
        // module is always present there after the removal above. Example: if displayList ends
        // with chatList[7] and chatList has 12 entries, start is 8 and entries 8 to 11 are
        // appended.
        int start = 0;
        if (displayList.Count > 0)
        {
            IDataModule lastItem = displayList[displayList.Count - 1];
            start = chatList.IndexOf(lastItem) + 1;
        }

        IDataModule[] newLimited = new IDataModule[chatList.Count - start];
        chatList.CopyTo(start, newLimited, 0, newLimited.Length);

        displayList.AddRange(newLimited);

        // Trims the oldest entries from the front. With 53 entries, the first 3 are removed,
        // leaving 50.
        if (displayList.Count > MAX_DISPLAY)
        {
            int removeCnt = displayList.Count - MAX_DISPLAY;
            displayList.RemoveRange(0, removeCnt);
        }
    }
}

}
