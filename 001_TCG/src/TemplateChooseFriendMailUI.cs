/*
 * Builds a friend picker for mail. ReInit loads a row prefab and adds one row to the grid for each
 * entry in the social manager's current friend list. Each row shows the friend's display name, and
 * the OK marker is shown only on the row for the friend chosen earlier. Clicking a row, the black
 * background or the back button destroys the picker and then calls OnSelect. A row passes its own
 * friend; the background and back button pass the earlier selection.
 */
using UnityEngine;

public class TemplateChooseFriendMailUI : TemplateBase, IComBindExtension
{
	#region IComBindExtension

	System.Collections.Generic.Dictionary<string, Object> _componentCache = new System.Collections.Generic.Dictionary<string, Object>();

	public System.Collections.Generic.Dictionary<string, Object> componentCache { get { return _componentCache; } }

	#endregion

	private const string TemplateFriendMailUI = "Prefab/UI/TemplateUI/MailUI/TemplateFriendMailUI";
	[BindTarget("MainWidget/BackPanel/BackBtn")]
    GameObject m_BackBtn { get { return TemplateChooseFriendMailUI_ComExt.m_BackBtn(this); } }
	[BindTarget("MainWidget/FriendChooseScrollView/ChooseGrid")]
	UIGrid m_ChooseGird { get { return TemplateChooseFriendMailUI_ComExt.m_ChooseGird(this); } }

	public TemplateChooseFriendMailUI() : base(UIDefine.UI_DEPTH.TEMPLATE) { }
    public static TemplateChooseFriendMailUI Create()
    {
        // CreateFromParent appends the class name, so this loads
        // "Prefab/UI/TemplateUI/MailUI/TemplateChooseFriendMailUI".
        return UITemplate<TemplateChooseFriendMailUI>.CreateFromParent("Prefab/UI/TemplateUI/MailUI");
    }

    protected override void OnSafeStart()
    {
        base.OnSafeStart();

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(5400);
    }

    public void ReInit(System.Action<SocialMgr.FriendInfo> OnSelect, SocialMgr.FriendInfo selectedFriend = null)
    {
        // Cancelling by the background or back button hands back the friend passed in as
        // selectedFriend, so the earlier choice survives; that is null when nothing was chosen.
        RespondButtonClick("MainWidget/FramWidget/BlackBG", (GameObject btn) =>
        {
            // Unity defers Destroy to the end of the frame, so the OnSelect call that follows
            // still runs on a live object.
            Destroy(gameObject);
            OnSelect(selectedFriend);
        });
        RespondButtonClick(m_BackBtn, (GameObject btn) =>
        {
            Destroy(gameObject);
            OnSelect(selectedFriend);
        });

        var prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendMailUI);

        Globals.Instance.m_socialMgr.m_CurrentFriend.ForEach(friend =>
        {
            var ins = Object.Instantiate(prefab) as GameObject;

            var uName = MGUtility.GetObj(ins, "PlayerName");
            var uFram = MGUtility.GetObj(ins, "FramWidget/Fram");
            var uOk = MGUtility.GetObj(ins, "OKBtn");

            uName.GetComponent<UILabel>().text = friend.displayName;

            // With no earlier selection, every row hides its OK marker.
            if (selectedFriend != null && selectedFriend == friend)
            {
                uOk.SetActive(true);
            }
            else
            {
                uOk.SetActive(false);
            }

            // Each lambda captures its own friend, so a row reports exactly the friend it was
            // built for.
            RespondButtonClick(uFram, (GameObject btn) =>
            {
                Destroy(gameObject);
                OnSelect(friend);
            });

            m_ChooseGird.AddChild(ins.transform);
            // Scale is forced back to one after reparenting, so the row keeps its prefab size
            // under the grid.
            ins.transform.localScale = Vector3.one;
        });
    }



}
