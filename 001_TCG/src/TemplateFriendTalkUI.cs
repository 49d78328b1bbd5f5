/*
 * Runs a one-to-one chat window with a single friend. OnSafeAwake localizes labels, finds the
 * profile widgets by path and hooks the input's submit and validation handlers. ReInit needs those
 * widgets; it stores the friend and fills in the profile. OnSafeStart replays the stored chat and
 * records layout positions. After that, Update pulls at most one new message per frame and lifts
 * the chat area and input above the on-screen keyboard.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TemplateFriendTalkUI : TemplateBase, IComBindExtension
{
    /// <summary>
    /// These six are found by path in OnSafeAwake, not through BindTarget. They stay null until
    /// then, so ReInit must run after OnSafeAwake.
    /// </summary>
    private UILabel m_LvNum;
    private UILabel m_Stat;
    private UILabel m_Group;
    private UISprite m_HeadIcon;
    private UISprite m_HeadIconLv;
    private UILabel m_StairScore;

    /// <summary>
    /// Null until ReInit; while it is null, peerUID reads -1, which stops Update from polling.
    /// </summary>
    private SocialMgr.FriendInfo _peerFriendInfo;


    #region uniTalk
    protected static TouchScreenKeyboard mKeyboard = null;
    static bool mWaitForKeyboard = false;
    #endregion

    #region Dic
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    [BindTarget("MainWidget/ChatInput")]
    UIInput m_ChatInput
    {
        get { return TemplateFriendTalkUI_ComExt.m_ChatInput(this); }
    }

    [BindTarget("MainWidget/ChatWidget")]
    UITextList m_ChatTextList
    {
        get { return TemplateFriendTalkUI_ComExt.m_ChatTextList(this); }
    }

    [BindTarget("MainWidget/ChatWidget")]
    UIWidget m_ChatWidget
    {
        get { return TemplateFriendTalkUI_ComExt.m_ChatWidget(this); }
    }

    [BindTarget("MainWidget/BackBtn")]
    GameObject m_BackBtn
    {
        get { return TemplateFriendTalkUI_ComExt.m_BackBtn(this); }
    }

    [BindTarget("MainWidget/PlayerName")]
    UILabel m_PlayerName
    {
        get { return TemplateFriendTalkUI_ComExt.m_PlayerName(this); }
    }
    #endregion

    private string _chatContent = string.Empty;

    /// <summary>
    /// 填充所有聊天记录
    /// </summary>
    public void FillAllChat()
    {
        // Rebuilds the list from scratch. Stored history for the peer goes first, then every
        // queued message, pulled until PullMsg returns null. Two stored entries and one queued
        // message give three lines.
        m_ChatTextList.Clear();
        if (Globals.Instance.m_socialMgr.m_ChatHistory.ContainsKey(peerUID))
        {
            foreach (SocialMgr.ChatInfo chatInfo in Globals.Instance.m_socialMgr.m_ChatHistory[peerUID])
            {
                PushNewChatInfo(chatInfo);
            }
        }
        for (SocialMgr.ChatInfo chatInfo = Globals.Instance.m_socialMgr.PullMsg(peerUID); chatInfo != null; chatInfo = Globals.Instance.m_socialMgr.PullMsg(peerUID))
        {
            PushNewChatInfo(chatInfo);
        }
    }

    private void PushNewChatInfo(SocialMgr.ChatInfo chatInfo)
    {
        // The format string uses only index 2, so each line is just the message, wrapped in the
        // [0000FF] tag when incoming and the [F5D278] tag when outgoing.
        string s = string.Format(
            "{2}",
            chatInfo.name,
            chatInfo.Time,
            string.Format(chatInfo.isIncoming ? "[0000FF]{0}[-]":"[F5D278]{0}[-]", chatInfo.message)
            );
        m_ChatTextList.Add(s);
    }

    private void OnRrefreshChatList(object[] args)
    {
        SocialMgr.ChatInfo chatInfo = Globals.Instance.m_socialMgr.PullMsg(peerUID);
        PushNewChatInfo(chatInfo);
    }

    private int peerUID
    {
        get
        {
            if (_peerFriendInfo != null)
            {
                return _peerFriendInfo.uid;
            }
            return -1;
        }

    }

    public void ReInit(SocialMgr.FriendInfo friendInfo)
    {
        _peerFriendInfo = friendInfo;
        m_PlayerName.text = friendInfo.displayName;
        // A space goes between prefix and number only for levels up to 10. Level 5 gives prefix +
        // " 5", and level 12 gives prefix + "12".
        m_LvNum.text = MessageManager.Instance.GetMessageInfo(8000) + (friendInfo.lv > 10 ? string.Empty : " ") + friendInfo.lv.ToString();
        // Online friends get the [26FF1E] tag and others the gray colour string, followed by the
        // status in parentheses.
        m_Stat.text = (friendInfo.isOnLine ? "[26FF1E]" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)) + "(" + friendInfo.UserStatus + ")";

        //阶位显示
        List<StairInfo> stairList = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
        StairInfo stairInfo = null;
        // A positive stair score selects the config entry with ID 0 and shows the score. Otherwise
        // the entry whose ID equals the friend's stair supplies the level sprite. With no matching
        // entry, the icons keep their previous state.
        if (_peerFriendInfo.Detail.stairScore > 0)
        {
            stairInfo = stairList.Find(_info => _info.ID == 0);
        }
        else
        {
            stairInfo = stairList.Find(_info => _info.ID == _peerFriendInfo.Detail.stair);
        }

        if (stairInfo != null)
        {
            if (m_HeadIcon != null)
            {
                m_HeadIcon.spriteName = stairInfo.StairRank;
            }
            if (m_HeadIconLv != null)
            {
                if (_peerFriendInfo.Detail.stairScore > 0)
                {
                    m_HeadIconLv.gameObject.SetActive(false);
                    m_StairScore.gameObject.SetActive(true);
                    m_StairScore.text = _peerFriendInfo.Detail.stairScore.ToString();
                }
                else
                {
                    m_HeadIconLv.spriteName = stairInfo.RankNum.ToString();
                    m_StairScore.gameObject.SetActive(false);
                }
            }
        }
    }



    public TemplateFriendTalkUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    string chatContent
    {
        get
        {
            // Every read passes the stored text through WrapWord and keeps the result, so each
            // read wraps the text again.
            _chatContent = UIToolsClass.Instance.WrapWord(_chatContent);
            return _chatContent;
        }
        set { _chatContent = value; }
    }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(5500);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ChatInput/SubmitBtn/Label").text = MessageManager.Instance.GetMessageInfo(5501);
        //提交方式1:键盘
        m_ChatInput.onSubmit.Add(new EventDelegate(delegate()
        {
            chatContent = m_ChatInput.value;
            string noSymbol = NGUIText.StripSymbols(chatContent);
            chatContent = noSymbol;
            string colorStr = string.Format("[F5D278]{0}[-]", noSymbol);

            // Input that is empty after stripping symbols is ignored: nothing is shown, stored or
            // sent, and the input keeps its value.
            if (!string.IsNullOrEmpty(noSymbol))
            {
                m_ChatTextList.Add(colorStr);
                m_ChatInput.value = string.Empty;
                m_ChatInput.isSelected = false;

                SocialMgr.ChatInfo chatInfo = new SocialMgr.ChatInfo(colorStr);
                Globals.Instance.m_socialMgr.PushMsg(chatInfo, peerUID);

                // The server receives chatContent, which goes through WrapWord once more on this
                // read. The local list and the stored ChatInfo get the coloured, stripped text
                // instead.
                Singleton<NetSender>.Instance.C2S_FRIEND_INFO_SendChat(peerUID, chatContent);
            }

        }));

        m_ChatInput.onValidate = delegate(string text, int charIndex, char addedChar)
        {
            // The candidate text is the current text with the new character inserted at charIndex.
            // When the word check fails, '\0' is returned, which makes the input drop the
            // character.
            bool checkResult = !UIToolsClass.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT);
            if (checkResult)
            {
                return char.Parse("\0");
            }
            byte[] data = System.Text.Encoding.Default.GetBytes(text);

            // Input is refused once the current text, before the new character, encodes to 36 bytes
            // or more in the default encoding.
            if (data.Length >= 36)
            {
                return char.Parse("\0");
            }
            else
            {
                return addedChar;
            }
        };

        m_LvNum = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/LevelNum");
        m_Stat = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/PlayerState");
        m_Group = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/GroupName");
        m_HeadIcon = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/HeroIcon");
        m_HeadIconLv = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/HeroIcon/Level");
        m_StairScore = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/HeroIcon/LegendNum");

        // 返回按钮
        RespondButtonClick(m_BackBtn, OnCloseClick);


    }
    Vector3 m_ChatWidgetOriPos = Vector3.zero;
    Vector3 m_InputWidgetOriPos = Vector3.zero;
    protected override void OnSafeStart()
    {
        FillAllChat();
        // Captured after the chat is filled, so Update has a base to offset from and to return to
        // when the keyboard hides; until then both are zero.
        m_ChatWidgetOriPos = m_ChatWidget.transform.localPosition;
        m_InputWidgetOriPos = m_ChatInput.transform.localPosition;
        
    }
    void Update()
    {
        if (peerUID != -1)
        {
            // Only one queued message is taken per frame, so a burst of three messages arrives
            // over three frames.
            SocialMgr.ChatInfo chatInfo = Globals.Instance.m_socialMgr.PullMsg(peerUID);
            if (chatInfo != null)
            {
                PushNewChatInfo(chatInfo);
            }
        }


        if (TouchScreenKeyboard.visible)
        {
            float keyboardHeight = TouchScreenKeyboard.area.height;
            // The keyboard height is added as an upward offset to both original positions. It is
            // recomputed from those originals every frame, so the offset never builds up.
            m_ChatWidget.transform.localPosition = m_ChatWidgetOriPos + Vector3.up * keyboardHeight;
            m_ChatInput.transform.localPosition = m_InputWidgetOriPos + Vector3.up * keyboardHeight;
        }
        else
        {
            m_ChatWidget.transform.localPosition = m_ChatWidgetOriPos;
            m_ChatInput.transform.localPosition = m_InputWidgetOriPos;
        }
    }
}
