/// <summary>
/// Message table ids passed as the message of a confirm window.
/// </summary>
public enum MESSAGEINFO_TYPE
{
    STR_REFRESH_SHOP = 1201,        // 是否刷新商店
}
