/// <summary>
/// One queued confirm window: the message (by id, or the text itself when id is 0), its buttons
/// and what they do.
/// </summary>
public struct ConfirmData
{
    public int id;
    public UIDefine.CONFIRM_TYPE type;
    public string strContent;
    public System.Action okHandle;
    public System.Action cancelHandle;
    public int option;
}
