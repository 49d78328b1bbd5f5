/*
 * Shows incoming chat messages as bubbles in a grid while the friend UI is closed. Each frame it
 * takes at most one message from the social manager's queue and adds a bubble whose click opens
 * the friend layout. Every bubble's "live" child shrinks on x by the frame time, and the bubble is
 * removed once that scale goes negative. When a frame finds no bubbles, the whole object is
 * destroyed, and OnSafeDestroy clears isMsgBubInDisplay.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;

public class TemplateSmallTalkUI : TemplateBase , IComBindExtension
{
    const string TemplateFriendSmallTalkFramPrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendSmallTalkFram";

    public TemplateSmallTalkUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Backs componentCache for IComBindExtension; m_MsgGrid is resolved through
    /// TemplateSmallTalkUI_ComExt.
    /// </summary>
    Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    [BindTarget("Grid")]
    private UIGrid m_MsgGrid { get { return TemplateSmallTalkUI_ComExt.m_MsgGrid(this); } }

    #region Base
    public override void ReInit()
    {
    }

	protected override void OnSafeDestroy ()
	{
        UnityEngine.Object.Destroy(this);
        Globals.Instance.m_socialMgr.isMsgBubInDisplay = false;
	}
    #endregion
	void Update ()
    {
        if (!Globals.Instance.m_socialMgr.isFriendUIOpened)
        {
            // A null result means the queue is empty, and no bubble is made this frame.
            SocialMgr.ChatInfo data = Globals.Instance.m_socialMgr.PullMsgAllQueue();
            if (data != null)
            {
                GameObject rewardObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendSmallTalkFramPrefabPath);
                GameObject singleTs = GameObject.Instantiate(rewardObj) as GameObject;
                UILabel name = MGUtility.GetCompt<UILabel>(singleTs, "MainWidget/PlayerName");
                UILabel mess = MGUtility.GetCompt<UILabel>(singleTs, "MainWidget/TalkLabel");

                name.text = data.name;
                mess.text = data.message;
                UIEventListener.Get(singleTs).onClick = (GameObject btn) =>
                {
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
                };
                m_MsgGrid.AddChild(singleTs.transform);
                singleTs.transform.localPosition = Vector3.zero;
                singleTs.transform.localScale = Vector3.one;
                // Names each bubble by the time it was created.
                singleTs.name = Time.time.ToString();
                m_MsgGrid.repositionNow = true;
            }
        }

        var childs = m_MsgGrid.GetChildList();
        for (int i = 0; i < childs.Count; i++)
        {
            Transform child = childs[i];
            Transform live = child.FindChild("live");
            // The "live" x scale is the bubble's remaining lifetime in seconds; for example, a
            // starting scale of 3 lasts about three seconds.
            live.localScale -= Vector3.right * Time.deltaTime;
            if(live.localScale.x < 0)
            {
                m_MsgGrid.RemoveChild(child);
                Destroy(child.gameObject);
            }
        }

        // Once no bubbles remain, the strip destroys itself, so it must be recreated to show later
        // messages.
        if(childs.Count == 0)
        {
            DestroyImmediate(this.gameObject);
        }
	}
}
