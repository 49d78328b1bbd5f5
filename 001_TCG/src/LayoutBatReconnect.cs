/*
 * Shows a waiting message and, every frame, counts time while waiting for network access during a
 * battle. Every five seconds it restarts the timer and asks NetManager to return to the title. On
 * the first frame the internet is reachable, it resets the game status, closes the battle server
 * link and marks the user as reconnecting. It then reconnects to the stored battle server address.
 */
using UnityEngine;

/// <summary>
/// 战斗中断线重连的等待界面，网络可用时重新连接战斗服务器，等待超过5秒则重新进入标题
/// </summary>
public class LayoutBatReconnect : MonoBehaviour {
    /// <summary>
    /// Limits the reconnect attempt to once per Start; the five-second timer keeps running after
    /// it.
    /// </summary>
    bool isRun;
    private float timer;
    protected void Start() {
        MGUtility.GetCompt<UILabel>(gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(7);
        isRun = false;
        timer = 0f;
    }
    // Update is called once per frame
    void Update() {

        timer = timer + Time.deltaTime;
        // Once five seconds pass this calls ReConnectToTitle and resets the timer.
        if (timer >5) {
            timer = 0f;
            Singleton<NetManager>.Instance.ReConnectToTitle();
        }

        if (Application.internetReachability != NetworkReachability.NotReachable && !isRun) {
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_NONE;
            Singleton<NetManager>.Instance.CloseBattleSer();
            Globals.Instance.m_userData.m_bIsBatReConnect = true;
            // If the stored port string doesn't parse, int.Parse throws before isRun is set, so
            // the whole block runs again next frame.
            int port = int.Parse(Globals.Instance.m_userData.m_strBatSerPort);

            Singleton<NetManager>.Instance.BeginConnectBattleServerForReconnect(Globals.Instance.m_userData.m_strBatSerIp, port);
            isRun=true;
        }
        
    }


}
