/// <summary>
/// 登录结果：LoginReturn.errCode 的取值（S2C_LOGIN_END 经 NETWORK_LOGIN_END 交给登录界面）。
/// </summary>
public static class PlayerNet
{
    public enum CONNET_STATE
    {
        ERROR_NONE = 0,
        // 登录凭证过期，需要重新取 token
        ERROR_DELAY = 1,
        ERROR_TOKEN = 2,
        ERROR_VERSION = 3,
    }
}
