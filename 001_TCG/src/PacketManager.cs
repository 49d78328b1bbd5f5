/*
 * Keeps two TCP connections for a Unity client, one to the game server and one to the battle
 * server, and moves framed packets over both. StartConnect and StartConnectBattleSer are
 * coroutines that open each socket with timed retries. StartReceive alternates between the sockets
 * frame by frame, buffers each socket's bytes in its own stream, cuts out frames, runs the payload
 * through ms_r and inflation as flagged, and hands parsed packets to a callback. SendPacket queues
 * packets, and the StartSend coroutine frames them and writes each to the socket its packet names.
 * CheckConnect and the Close methods tie socket state to NetManager and to a relogin dialog.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;


using UnityEngine;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.Runtime.InteropServices;

public class PacketManager
{
    public const int COMPRESS_THRESHOLD = 20;

    /// <summary>
    /// Packets queued by SendPacket wait here until StartSend dequeues them in order.
    /// </summary>
    private Queue<Packet> m_pendingSendQueue = new Queue<Packet>();
    
    private Socket m_socket;    //to gamesvr.
    /// <summary>
    /// Opened by StartConnectBattleSer and reset by CloseBattleSer; receive and send treat it apart
    /// from m_socket.
    /// </summary>
    private Socket m_battleSocket;

    /// <summary>
    /// Flipped on every StartReceive pass, so passes alternate between the game socket (true) and
    /// the battle socket (false).
    /// </summary>
    private bool m_bSocketChange;
    /// <summary>
    /// Set while the dialog from ShowMessageAndReLogin is pending, so a lost battle connection
    /// raises it only once; its callback clears it.
    /// </summary>
    private bool m_bReConnect;

    public static int m_totalRecvBytes = 0;
    
    /// <summary>
    /// Only its low byte goes into byte 3 of each outgoing header, so that byte wraps to 0 after
    /// 255 while the int keeps counting.
    /// </summary>
    private int m_cno = 0;

    public static Action<String> ms_LogFunc;

    public PacketManager()
    {
        m_bReConnect = false;
    }

    /// <summary>
    /// Applied to every outgoing payload and to incoming payloads whose flag byte has bit 0 set; by
    /// default it returns its input unchanged, and it can be replaced.
    /// </summary>
    public static Func<byte[], byte[]> ms_r = (b => b);

    /// <summary>
    /// Scratch buffer for inflating payloads; being static, it is shared by every PacketManager.
    /// </summary>
    static byte[] m_tmpBuf = new byte[16384];

    /// <summary>
    /// Drops the message when no ms_LogFunc is set.
    /// </summary>
    public static void Log(string s)
    {
        if (ms_LogFunc != null)
            ms_LogFunc(s);
    }

    /// <summary>
    /// Returns false when the game socket is down outside the login and none statuses, or when the
    /// battle socket is down during a live (non-record) battle while the game socket is up. A down
    /// battle socket in any other status still returns true.
    /// </summary>
    public bool CheckConnect()
    {
        bool isGamesvrConnected = true;
        bool isBattlesvrConnected = true;

        if (m_battleSocket == null || !m_battleSocket.Connected)
        {
            isBattlesvrConnected = false;
        }

        if (m_socket == null || !m_socket.Connected)
        {
            isGamesvrConnected = false;
        }

        // 都连上了
        if(isGamesvrConnected && isBattlesvrConnected)
            return true;

        // 不在游戏中的话，这里如果连接不上直接返回好了
        if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_LOGIN ||
            Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_NONE)
        {
            return true;
        }

        // 对战服掉了
        if (isGamesvrConnected && !isBattlesvrConnected && Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE && !Globals.Instance.m_isRecord)
        {
            // This branch shows the dialog once per outage; the gateway branch below shows it on
            // every call.
            if (!m_bReConnect)
            {
                ShowMessageAndReLogin();
            }

            return false;
        }

        // 网关掉了
        if (!isGamesvrConnected)
        {
            ShowMessageAndReLogin();
            return false;
        }
        

        return true;
    }

    public bool CheckGameServerConnect()
    {
        if (m_socket == null || !m_socket.Connected)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Closes only the game socket, opens error confirm 1009 with OnReconnetGameServer as its
    /// callback, and marks a reconnect as pending.
    /// </summary>
    public void ShowMessageAndReLogin()
    {
        Close();

        System.Action reconnectServerCallback = OnReconnetGameServer;
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1009, reconnectServerCallback);
        m_bReConnect = true;
    }

    private void OnBatServerDisconnection()
    {
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER);
        Singleton<NetManager>.Instance.ClearLockList();
        Singleton<TeachManager>.Instance.ReInit();

        m_bReConnect = false;
    }

    /// <summary>
    /// Dialog callback: logs out through Globals and clears the flag so a later outage can show the
    /// dialog again.
    /// </summary>
    private void OnReconnetGameServer()
    {
        Globals.Instance.Logout(false);
        m_bReConnect = false;
    }

    /// <summary>
    /// Shutdown and Disconnect run only on a connected socket; after closing, the field is nulled,
    /// NetManager's game state is set to NotConnect and its heartbeat stops.
    /// </summary>
    public void Close()
    {
        if (m_socket != null)
        {
            if (m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Disconnect(true);
            }
            m_socket.Close();
        }
        m_socket = null;
        Singleton<NetManager>.Instance.m_state = NetManager.ConnectionState.NotConnect;
        Singleton<NetManager>.Instance.StopHeartPkg();
    }

    /// <summary>
    /// Same steps as Close, for the battle socket and NetManager's battle state and heartbeat.
    /// </summary>
    public void CloseBattleSer()
    {
        if (m_battleSocket != null)
        {
            if (m_battleSocket.Connected)
            {
                m_battleSocket.Shutdown(SocketShutdown.Both);
                m_battleSocket.Disconnect(true);
            }
            m_battleSocket.Close();
        }
        m_battleSocket = null;
        Singleton<NetManager>.Instance.m_BSstate = NetManager.ConnectionState.NotConnect;
        Singleton<NetManager>.Instance.StopBattleHeartPkg();
    }

    /// <summary>
    /// Native function linked into the app itself ("__Internal"); ResolveIOSAddress calls it.
    /// </summary>
    [DllImport("__Internal")]
    extern static string IOSGetAddressInfo(string host);

    /// <summary>
    /// ar.AsyncState is the socket given to BeginConnect, so EndConnect finishes that attempt's own
    /// socket even after m_socket holds a later attempt.
    /// </summary>
    void OnEndConnect(IAsyncResult ar)
    {
        LogMgr.Log("OnEndConnect__: " + ar.IsCompleted);
        // A connect given up after its 3 seconds (its socket closed) ends here: the retry loop goes on.
        try { ((Socket)ar.AsyncState).EndConnect(ar); }
        catch (Exception e) { LogMgr.Log(e.Message, LogType.Warning); }
    }

    void OnEndConnectBattleSer(IAsyncResult ar)
    {
        LogMgr.Log("OnEndConnectBattleSer__: " + ar.IsCompleted);
        // A connect given up after its 3 seconds (its socket closed) ends here: the retry loop goes on.
        try { ((Socket)ar.AsyncState).EndConnect(ar); }
        catch (Exception e) { LogMgr.Log(e.Message, LogType.Warning); }
    }

    /// <summary>
    /// False when there is no socket, or when a 50-microsecond poll reports an error, which first
    /// disconnects the socket; a socket still connecting returns true.
    /// </summary>
    public bool CheckOk()
    {
        if (m_socket == null)
        {
            return false;
        }

        if (m_socket.Poll(50, SelectMode.SelectError)) // error occurred 
        {
            m_socket.Disconnect(false); // allow reconnect
            return false;
        }

        return true;
    }

    public bool CheckBattleSerOk()
    {
        if (m_battleSocket == null)
        {
            return false;
        }

        if (m_battleSocket.Poll(50, SelectMode.SelectError)) // error occurred 
        {
            m_battleSocket.Disconnect(false); // allow reconnect
            return false;
        }

        return true;
    }


    /// <summary>
    /// Makes up to 10 attempts, each with a fresh socket and 3 seconds of frame time, and stops
    /// once the socket is connected. After ten timeouts it ends with m_socket closed but not null,
    /// so callers must test Connected afterwards.
    /// </summary>
    public IEnumerator StartConnect(string host, int port)
    {
        int connectTimes = 10;
        // af stays InterNetwork here, so every attempt makes an IPv4 socket.
        AddressFamily af = AddressFamily.InterNetwork;
        // The lookup is synchronous and runs once, before any attempt; an exception from it ends
        // the coroutine.
        IPAddress[] address = Dns.GetHostAddresses(host);

        while (connectTimes > 0)
        {

            //初始化要连接的主机
            if (af == AddressFamily.InterNetworkV6)
            {
                m_socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            // 禁止Nagle算法
            m_socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
            // don't linger on close
            m_socket.LingerState = new LingerOption(false, 0);

            IAsyncResult ar = m_socket.BeginConnect(address, port, new AsyncCallback(OnEndConnect), m_socket);

            float conTime = 0;

            //3s没连接成功
            while (true)
            {
                // Time.deltaTime is scaled time, so the 3-second limit stretches with
                // Time.timeScale.
                conTime += Time.deltaTime;

                // A failed connect also completes but leaves Connected false; the loop then waits
                // out the 3 seconds.
                if (ar.IsCompleted && m_socket.Connected)
                    yield break;

                if (conTime > 3)
                {
                    m_socket.Close();
                    break;
                }

                yield return null;
            }

            connectTimes--;
        }
    }

    /// <summary>
    /// Same retry scheme as StartConnect, for m_battleSocket.
    /// </summary>
    public IEnumerator StartConnectBattleSer(string host, int port)
    {
        int connectTimes = 10;
        AddressFamily af = AddressFamily.InterNetwork;
        IPAddress[] address = Dns.GetHostAddresses(host);

        while (connectTimes > 0)
        {

            //初始化要连接的主机
            if (af == AddressFamily.InterNetworkV6)
            {
                m_battleSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                m_battleSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            // 禁止Nagle算法
            m_battleSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
            // don't linger on close
            m_battleSocket.LingerState = new LingerOption(false, 0);

            IAsyncResult ar = m_battleSocket.BeginConnect(address, port, new AsyncCallback(OnEndConnectBattleSer), m_battleSocket);

            float conTime = 0;

            //3s没连接成功
            while (true)
            {
                conTime += Time.deltaTime;

                if (ar.IsCompleted && m_battleSocket.Connected)
                    yield break;

                if (conTime > 3)
                {
                    LogMgr.Log("IEnumerator StartConnectBattleSer___444: " + conTime);
                    m_battleSocket.Close();
                    break;
                }

                yield return null;
            }

            connectTimes--;
        }
    }

    /// <summary>
    /// Each inner pass runs once per frame: it compacts a stream if needed, picks the next socket,
    /// appends any waiting bytes to that socket's stream, and parses at most one frame from it. A
    /// receive error closes that socket and leaves the inner loop; the outer loop then waits for a
    /// socket and restarts with two empty streams, so buffered bytes of both sockets are dropped.
    /// </summary>
    public IEnumerator StartReceive(Action<Packet> callback)
    {
        while (true)
        {
            yield return null;

            while (m_socket == null && m_battleSocket == null)
            {
                yield return null;
            }

            // Each socket has its own stream, so a frame that came in part on one is not cut by the
            // other's bytes.
            MemoryStream[] streams = { new MemoryStream(512 * 1024), new MemoryStream(512 * 1024) };
            BinaryReader[] readers = { new BinaryReader(streams[0]), new BinaryReader(streams[1]) };
            int nStream = 0;
            MemoryStream ms = streams[nStream];
            BinaryReader br = readers[nStream];
            byte[] buf = new byte[512 * 1024];

            while (true)
            {
                yield return null;

                // Past 512 KiB, the unread tail moves to a new stream at position 0. This acts on
                // the stream of the previous pass, before the switch below. E.g. length 600 KiB at
                // position 590 KiB copies 10 KiB.
                if (ms.Length > 512 * 1024)
                {
                    var newMs = new MemoryStream(512 * 1024);
                    var unreadSize = ms.Length - ms.Position;
                    if (unreadSize > 0)
                    {
                        byte[] unreadBuffer = new byte[unreadSize];
                        ms.Read(unreadBuffer, 0, unreadBuffer.Length);

                        newMs.Write(unreadBuffer, 0, (int)unreadSize);
                        newMs.Position = 0;
                    }

                    ms = streams[nStream] = newMs;
                    br = readers[nStream] = new BinaryReader(ms);
                }

                bool bIsBattleSocket = false;
                Socket tempSocket = null;
                m_bSocketChange = !m_bSocketChange;
                if (m_bSocketChange)
                {
                    tempSocket = m_socket;
                }
                else
                {
                    tempSocket = m_battleSocket;
                    bIsBattleSocket = true;
                }
                // Stream 0 belongs to the game socket, stream 1 to the battle socket.
                nStream = bIsBattleSocket ? 1 : 0;
                ms = streams[nStream];
                br = readers[nStream];

                // A missing socket loses its whole turn, including parsing of bytes already
                // buffered.
                if (tempSocket == null)
                {
                    continue;
                }
                
                // The 1-microsecond poll keeps the frame from blocking when nothing is waiting.
                if (tempSocket.Connected && tempSocket.Poll(1, SelectMode.SelectRead))
                {
                    int len = 0;

                    try
                    {
                        len = tempSocket.Receive(buf);
                        // No bytes from a readable socket: the server closed it, a lost connection too.
                        if (len == 0)
                            throw new SocketException((int)SocketError.NotConnected);
                    }
                    catch (SocketException ex)
                    {
                        UnityEngine.Debug.Log(ex.StackTrace);
                        if(bIsBattleSocket)
                        {
                            CloseBattleSer();
                        }
                        else
                        {
                            Close();
                        }
                        break;
                    }

                    // New bytes go to the end while the read position stays, so a frame split
                    // across receives is joined before parsing.
                    long pos = ms.Position;

                    ms.Seek(0, SeekOrigin.End);
                    ms.Write(buf, 0, len);
                    ms.Position = pos;
                    
                }

                // A frame is a 2-byte little-endian length, then type, request and flag bytes,
                // then the payload; the length counts those three bytes plus the payload.
                if (ms.Length - ms.Position >= 5)
                {
                    long pos = ms.Position;
                    int size = br.ReadUInt16();

                    // Incomplete frame: rewind to the length field and wait. E.g. length 13 with
                    // 10 bytes after it leaves the position unchanged.
                    if (ms.Length - ms.Position < size)
                    {
                        ms.Position = pos;
                        continue;
                    }

                    // Lengths 0 to 2 cannot hold the header; their bytes are skipped with no
                    // callback.
                    if (size < 3)
                    {
                        ms.Position += size;
                        continue;
                    }

                    Packet.PacketTypeS2C type = (Packet.PacketTypeS2C)br.ReadByte();
                    int requestType = br.ReadByte();
                    byte compresEnc = br.ReadByte();

                    // Bit 1 marks compression and bit 0 marks a payload for ms_r; ms_r runs first,
                    // then inflation. E.g. flags 0x03 do both, 0x02 only inflation.
                    byte compress = (byte)(compresEnc & 0x02);
                    byte enc = (byte)(compresEnc & 0x01);

                    int sno = 0;
                    // Length minus the three header bytes: length 13 gives a 10-byte payload.
                    byte[] protobuf = new byte[size - 3];
                    br.Read(protobuf, 0, protobuf.Length);
                    LogMgr.Log("NET Receive ||| type: " + type + ", proto len: " + size);

                    if (enc != 0)
                    {
                        protobuf = ms_r(protobuf);
                    }

                    if (compress != 0)
                    {
                        // Inflates the zlib data with SharpZipLib through m_tmpBuf into a new
                        // array.
                        var stm = new MemoryStream(protobuf, false);
                        var iis = new InflaterInputStream(stm);

                        MemoryStream ms1 = new MemoryStream();
                        int len = 0;
                        while ((len = iis.Read(m_tmpBuf, 0, m_tmpBuf.Length)) > 0)
                            ms1.Write(m_tmpBuf, 0, len);
                        protobuf = ms1.ToArray();
                    }

                    bool dotCallback = false;
                    LogMgr.Log("====================== net receieve : type = " + type + " time = " + Time.time);
                    // A null result from Packet.Parse gets no callback.
                    Packet pak = Packet.Parse(type, protobuf, requestType, sno);

                    if (!dotCallback && pak != null)
                    {
                        callback(pak);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drains the whole queue without yielding, then waits for SendPacket to add more.
    /// </summary>
    public IEnumerator StartSend()
    {
        while (true)
        {
            while (m_pendingSendQueue.Count == 0)
                yield return null;

            Packet pak = m_pendingSendQueue.Dequeue();
            bool compressed = false;
            byte[] protobuf = pak.Serialize();

            int cno = m_cno++;
            // Mirrors the receive header: little-endian length of payload plus 3, type, low byte
            // of m_cno, and flag 0 since compressed is never set. E.g. a 10-byte payload gives
            // size 13 and a 15-byte buffer starting 0x0D 0x00.
            int size = (protobuf == null ? 0 : protobuf.Length) + 3;
            byte[] sendbuf = new byte[size + 2];
            sendbuf[0] = (byte)(size & 0xFF);
            sendbuf[1] = (byte)((size >> 8) & 0xFF);
            sendbuf[2] = (byte)(pak.m_type);
            sendbuf[3] = (byte)(cno);
            sendbuf[4] = (byte)(compressed ? 0x01 : 0x00);

            if (protobuf != null)
            {
                // The payload goes through ms_r, then lands at offset 5, after the header.
                protobuf = ms_r(protobuf);
                Array.Copy(protobuf, 0, sendbuf, 5, protobuf.Length);
            }

            // Packets use the game socket unless marked BATTLE_SOCKET; with no such socket the
            // dequeued packet is dropped unsent.
            Socket tempSocket = m_socket;
            if (pak.m_socketType == Packet.SOCKET_TYPE.BATTLE_SOCKET)
            {
                tempSocket = m_battleSocket;
            }

            if (tempSocket != null)
            {
                LogMgr.Log("====================== net Send : " + pak.m_socketType + " ; pakType = " + (Packet.PacketTypeC2S)pak.m_type + " ; time = " + Time.time);
                tempSocket.Send(sendbuf);
            }
        }
    }

    /// <summary>
    /// Only queues; the send happens on StartSend's next pass.
    /// </summary>
    public void SendPacket(Packet pak)
    {
        m_pendingSendQueue.Enqueue(pak);
    }

    /// <summary>
    /// Reads Connected with no null check, so callers need a non-null m_socket;
    /// CheckGameServerConnect covers the null case.
    /// </summary>
    public bool IsOk
    {
        get
        {
            if (m_socket.Connected)
                return true;
            else
                return false;
        }
    }

    public bool IsBattleSerOk
    {
        get
        {
            if (m_battleSocket.Connected)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Returns null when the native reply starts with "ERROR". Otherwise it splits on '|', skips
    /// empty tokens, lets ipv6 or ipv4 set af (the last wins), and parses other tokens as
    /// addresses. E.g. ipv6 followed by two addresses gives InterNetworkV6 and two entries.
    /// </summary>
    public static IPAddress[] ResolveIOSAddress(string host, out AddressFamily af)
    {
        af = AddressFamily.InterNetwork;
        string addresses = IOSGetAddressInfo(host);
        UnityEngine.Debug.Log("IOSGetAddressInfo: " + addresses);
        if (addresses.StartsWith("ERROR"))
        {
            return null;
        }

        string[] addrs = addresses.Split('|');
        var list = new List<IPAddress>();
        foreach (var ip in addrs)
        {
            if (string.IsNullOrEmpty(ip.Trim()))
                continue;

            switch (ip)
            {
                case "ipv6":
                    af = AddressFamily.InterNetworkV6;
                    break;
                case "ipv4":
                    af = AddressFamily.InterNetwork;
                    break;
                default:
                    list.Add(IPAddress.Parse(ip));
                    
                    break;
            }
        }

        return list.ToArray();
    }
}
