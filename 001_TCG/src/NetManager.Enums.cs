/*
 * Tracks, for each outgoing packet type, how many requests are still unanswered and the real-time
 * deadline after which a waiting indicator should appear. NetManager creates an entry on send,
 * bumps it on resend, decrements it on confirmation and drops it once the count reaches zero.
 */
using UnityEngine;
using ProtoBuf;
using System.Net.Sockets;

/// <summary>
/// 用来记录网络数据的等待时间
/// 防止因网络问题导致界面操作进度卡死
/// </summary>
public partial class NetManager : Singleton<NetManager>
{
    private class CWaitNetData
    {
        private static float NET_WAIT_TIME;

        public Packet.PacketTypeC2S m_packType;
        public float m_fStartShowTime;
        public int nCount;

        public CWaitNetData(Packet.PacketTypeC2S packType)
        {
            // The wait time is cached once in a static, so a config value of 3000 becomes a
            // 3.0-second deadline offset.
            if (NET_WAIT_TIME == 0)
                NET_WAIT_TIME = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_NET_WAIT_TIME) / 1000.0f;

            this.m_packType = packType;
            this.nCount = 1;
            m_fStartShowTime = Time.realtimeSinceStartup + NET_WAIT_TIME;
        }

        public static bool IsBlackListPacket(Packet.PacketTypeC2S packetType)
        {
            return packetType == Packet.PacketTypeC2S.C2S_SERVER_TIME
                || packetType == Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR
                || packetType == Packet.PacketTypeC2S.C2S_SLOG_CLIENT
                || packetType == Packet.PacketTypeC2S.C2S_BATTLE_SAY
                || packetType == Packet.PacketTypeC2S.C2S_ACK
                || packetType == Packet.PacketTypeC2S.C2S_HEART_INFO;
        }

        public void Receive()
        {
            --nCount;
            nCount = nCount < 0 ? 0 : nCount;
        }

        public void ReSend(bool bIsOnly = false)
        {
            // Battle-socket resends pass true, so only the deadline restarts and the outstanding
            // count stays as it is.
            if (!bIsOnly)
                nCount++;
            m_fStartShowTime = Time.realtimeSinceStartup + NET_WAIT_TIME;
        }
    }
}
