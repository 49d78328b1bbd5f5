/*
 * Owns the client's links to the game server and the battle server, and dispatches incoming server
 * packets to handler methods. Initialize builds the PacketManager, its send and receive
 * enumerators, and a table from server packet type to the non-public methods marked with
 * RouteAttribute. Update advances those enumerators while a link is connected, and received
 * packets reach OnPacketRoute, which invokes the matching handler by reflection. Send applies
 * per-type locks, which the S2C_CONFIRM handler releases, and wait records whose overdue state
 * drives the waiting indicator every frame. Handlers copy packet data into Globals, BattleData,
 * ModuleGIMainMenu and TCG data modules and raise EventManager events.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System.Net.Sockets;

public partial class NetManager : Singleton<NetManager>
{
    // --------------------------------------------begin const define
    
    public class RouteAttribute : Attribute
    {
        /// <summary>
        /// Marks a handler method with the server packet type it handles; RegisterAllRouters reads
        /// RouteType from it to key routerMap.
        /// </summary>
        public RouteAttribute(Packet.PacketTypeS2C type)
        {
            RouteType = type;
        }

        public Packet.PacketTypeS2C RouteType { private set; get; }
    }

    public class RouterDef
    {
        /// <summary>
        /// OnPacketRoute invokes this method with the packet's payload object as its single
        /// argument, so the handler's parameter type must match the payload type of its packet.
        /// </summary>
        public System.Reflection.MethodInfo method;       
    }

    /// <summary>
    /// In this class m_state moves between NotConnect, ConnectingToGS and ConnectedToGS. m_BSstate
    /// moves between NotConnect, ConnectingToBS and ConnectedToBS.
    /// </summary>
    public enum ConnectionState
    {
        NotConnect,
        ConnectingToGS,
        ConnectedToGS,
        ConnectingToBS,
        ConnectedToBS,
    }
    
    // --------------------------------------------begin property define

    PacketManager m_PacketManager;
    /// <summary>
    /// These enumerators come from PacketManager.StartSend and StartReceive. Initialize creates
    /// them once, and Update advances them by hand with MoveNext rather than through Unity's
    /// coroutine scheduler.
    /// </summary>
    IEnumerator m_sendCoroutine;
    IEnumerator m_recvCoroutine;

    // 网络连接
    public ConnectionState m_state;    
    /// <summary>
    /// The battle server state is kept apart from m_state, so the game link and the battle link can
    /// be up at the same time. Update keeps pumping the packet enumerators while either link is
    /// connected.
    /// </summary>
    public ConnectionState m_BSstate;
    /// <summary>
    /// Timer listeners for the two repeating heartbeats. Each firing schedules the next one and
    /// overwrites the field, and the Stop methods remove whichever listener is currently pending,
    /// which ends the chain.
    /// </summary>
    TCGTimer.TimeListener heartListener;
    TCGTimer.TimeListener battleHeartListener;
    /// <summary>
    /// Holds client packet types that were sent with bIsLock and are still waiting for their
    /// S2C_CONFIRM. While a type is listed, Send drops any further packet of that type, so each
    /// type appears here at most once.
    /// </summary>
    readonly List<Packet.PacketTypeC2S> m_listLockPacket = new List<Packet.PacketTypeC2S>();
    /// <summary>
    /// Wait records keyed by client packet type, one table per socket. Send adds or bumps entries,
    /// WaitNetReceiveHandle decrements them, and CheckNetWait prunes entries at zero and reports
    /// entries past their deadline.
    /// </summary>
    readonly Dictionary<Packet.PacketTypeC2S, CWaitNetData> m_dicWaitNetData = new Dictionary<Packet.PacketTypeC2S, CWaitNetData>();
    readonly Dictionary<Packet.PacketTypeC2S, CWaitNetData> m_dicWaitBattleNetData = new Dictionary<Packet.PacketTypeC2S, CWaitNetData>();
    /// <summary>
    /// Maps each server packet type to its handler and is filled by RegisterAllRouters; 64 is only
    /// the starting capacity.
    /// </summary>
    readonly Dictionary<Packet.PacketTypeS2C, RouterDef> routerMap = new Dictionary<Packet.PacketTypeS2C, RouterDef>(64);

    // --------------------------------------------begin function

    public bool IsPackageLock(Packet.PacketTypeC2S msgHead)
    {
        // The lookup is linear, but the list stays short because Send never adds a type that is
        // already locked.
        return m_listLockPacket.Contains(msgHead);
    }

    private void WaitNetReceiveHandle(Packet.PacketTypeC2S packetType)
    {
        // Only the packet type is passed in, so any record for that type is decremented on both
        // the game and the battle socket. Receive clamps at zero, so a confirm with no matching
        // send cannot push a count below zero.
        if(m_dicWaitNetData != null && m_dicWaitNetData.ContainsKey(packetType))
        {
            CWaitNetData objNetData = m_dicWaitNetData[packetType];
            if(objNetData != null)
            {
                objNetData.Receive();
            }
        }

        if (m_dicWaitBattleNetData != null && m_dicWaitBattleNetData.ContainsKey(packetType))
        {
            CWaitNetData objNetData = m_dicWaitBattleNetData[packetType];
            if (objNetData != null)
            {
                objNetData.Receive();
            }
        }
    }

    // [reflect route] gen service handle
    private void RegisterAllRouters()
    {
        // Only non-public instance methods are scanned, so a handler must be a private or
        // protected instance method; a public method with RouteAttribute would never be
        // registered.
        const BindingFlags flags = BindingFlags.NonPublic
                                   | BindingFlags.Instance;
        var methods = this.GetType().GetMethods(flags);
        foreach(var method in methods)
        {
            // Attributes are read with inherit set to true, and only the first RouteAttribute on a
            // method counts.
            var attrs = (RouteAttribute[])method.GetCustomAttributes(typeof(RouteAttribute), true);                       
            if (attrs.Length == 0) continue;            
            var packType = attrs[0].RouteType;
            var handle = new RouterDef() { method = method };
            // Dictionary.Add throws ArgumentException when two handlers declare the same packet
            // type. It also throws when this method runs a second time without
            // UnRegisterAllRouters in between.
            routerMap.Add(packType, handle);
        }
    }

    private void UnRegisterAllRouters()
    {
        // After this, every incoming packet is reported as an unknown type until
        // RegisterAllRouters runs again.
        routerMap.Clear();
    }

    public void OnPacketRoute(Packet pak)
    {
        try
        {            
            RouterDef router;
            // The raw type is cast to the server enum before the lookup. A miss throws on purpose,
            // so an unknown type is logged through the same catch block as handler failures.
            if (routerMap.TryGetValue((Packet.PacketTypeS2C)pak.m_type, out router))
            {
                // Reflection passes pak.m_object as the only argument. An exception thrown inside
                // a handler arrives here wrapped in TargetInvocationException, and a payload of
                // the wrong type raises ArgumentException. Both are only logged, so one bad packet
                // does not stop the packets after it.
                router.method.Invoke(this, new object[] { pak.m_object } );
            }
            else            
                throw new Exception("Unknown packet type: " + pak.m_object.ToString() + " " + pak.m_type.ToString());
        }
        catch (Exception ex)
        {
            // Errors stop here and are never rethrown to the receive enumerator.
            LogMgr.Log(ex.ToString(), LogType.Error);
        }       
    }        

    // [外部接口] 连接服务器 
    IEnumerator DoConnect(string host, int port)
    {
        // Advances PacketManager's connect enumerator by hand, once per frame, while adding up
        // Time.deltaTime. The limit therefore follows scaled frame time rather than real time.
        LogMgr.Log(string.Format("connect: {0} {1}", host, port));

        var coroutine = m_PacketManager.StartConnect(host, port);
        float timer = 0;
        while (coroutine.MoveNext())
        {
            timer += Time.deltaTime;
            if(timer > 30f)
            {
                // After more than 30 seconds of accumulated frame time the attempt is abandoned.
                // The state goes back to NotConnect, which lets BeginConnect try again, and no
                // event is sent.
                m_state = ConnectionState.NotConnect;
                LogMgr.Log("timer > 30: " + timer);
                yield break;
            }
            yield return 1;
        }

        // IsOk is read only after the enumerator finishes. Success sets ConnectedToGS and raises
        // NETWORK_CONNECT_OK, and failure returns to NotConnect so that a retry is possible.
        if (m_PacketManager.IsOk)
        {
            LogMgr.Log("connect ok");
            m_state = ConnectionState.ConnectedToGS;
            EventManager.SendEvent(GameEvent.EventType.NETWORK_CONNECT_OK);
        }
        else
        {
            LogMgr.Log("connect failed!", LogType.Error);
            m_state = ConnectionState.NotConnect;
        }
    }

    public void BeginConnect(string host, int port)
    {
        LogMgr.Log(m_state.ToString());
        // ConnectingToGS is set before the coroutine starts. A second call during the attempt, or
        // after it has succeeded, is therefore ignored.
        if (m_state == ConnectionState.NotConnect)
        {
            m_state = ConnectionState.ConnectingToGS;
            Globals.Instance.StartCoroutine(DoConnect(host, port));
        }
    }

    // 连接战斗服务器
    IEnumerator DoConnectBattleServer(string host, int port)
    {
        // Follows the same pattern as DoConnect for the battle socket: a 30-second limit on
        // accumulated frame time, then IsBattleSerOk chooses between ConnectedToBS with
        // NETWORK_CONNECT_BATTLE_OK and NotConnect.
        LogMgr.Log(string.Format("connect_BattleSer: {0} {1}", host, port));
        var coroutine = m_PacketManager.StartConnectBattleSer(host, port);
        float timer = 0;
        while (coroutine.MoveNext())
        {
            timer += Time.deltaTime;

            LogMgr.Log("battleserver coroutine.MoveNext() : " + timer);

            if (timer > 30f)
            {
                m_BSstate = ConnectionState.NotConnect;
                yield break;
            }
            yield return null;
        }

        if (m_PacketManager.IsBattleSerOk)
        {
            LogMgr.Log("connectBattleSer ok");
            m_BSstate = ConnectionState.ConnectedToBS;
            EventManager.SendEvent(GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK);
        }
        else
        {
            LogMgr.Log("connectBattleSer failed!", LogType.Error);
            m_BSstate = ConnectionState.NotConnect;
        }
    }

    public void BeginConnectBattleServer(string host, int port)
    {
        LogMgr.Log("BattleSer:" + m_BSstate);
        // This is guarded the same way as BeginConnect. S2C_BATTLE_INFO calls it with the address
        // carried in that packet.
        if (m_BSstate == ConnectionState.NotConnect)
        {
            m_BSstate = ConnectionState.ConnectingToBS;
            Globals.Instance.StartCoroutine(DoConnectBattleServer(host, port));
        }
    }
    
    public void BeginConnectBattleServerForReconnect(string host, int port)
    {
        LogMgr.Log("BattleSer:" + m_BSstate);
        // A reconnect needs the game server link to be up. If it is not, no battle connect is
        // attempted and PacketManager's message-and-relogin flow runs instead.
        if (m_PacketManager.CheckGameServerConnect())
        {
            if (m_BSstate == ConnectionState.NotConnect)
            {
                m_BSstate = ConnectionState.ConnectingToBS;
                Globals.Instance.StartCoroutine(DoConnectBattleServer(host, port));
            }
        }
        else
        {
            m_PacketManager.ShowMessageAndReLogin();
        }        
    }

    public void ReConnectToTitle()
    {
          m_PacketManager.ShowMessageAndReLogin();
    }
   
    public void ClearLockList()
    {
        // Releases every lock without waiting for a confirm, so every locked type can be sent
        // again at once.
        m_listLockPacket.Clear();
    }

    public void Disconnect()
    {
        LogMgr.Log("Close Connection!");
        // Locks are cleared even when no PacketManager exists. Neither m_state nor m_BSstate is
        // changed by this method.
        m_listLockPacket.Clear();

        // Both sockets are closed and both wait tables emptied, so the next Update finds no record
        // and hides the waiting indicator.
        if (m_PacketManager != null)
        {
            m_PacketManager.Close();
            m_PacketManager.CloseBattleSer();
            if (m_dicWaitNetData != null)
                m_dicWaitNetData.Clear();
            if (m_dicWaitBattleNetData != null)
                m_dicWaitBattleNetData.Clear();
        }
    }
	
	// 重启游戏
	public void OnRestartGame()
	{
		// Routers are cleared after the disconnect, so Initialize has to run before packets can be
		// dispatched again. RegisterAllRouters would throw on duplicate types if the table had not
		// been cleared.
		Disconnect();
	    UnRegisterAllRouters();
	}

    public void Send(Packet pak, bool bIsLock = false, bool bIsWait = true)
    {
        // During recording playback, battle-socket packets are dropped completely: no lock is
        // taken, no wait record is made and nothing is sent.
        if (pak.m_socketType == Packet.SOCKET_TYPE.BATTLE_SOCKET && Globals.Instance.m_isRecord)
        {
            return;
        }

        Packet.PacketTypeC2S packType = (Packet.PacketTypeC2S)pak.m_type;
        // A packet whose type is locked is dropped rather than queued. The caller's packet is
        // lost, and further packets of that type are lost too until the lock is released.
        if (m_listLockPacket.Contains(packType))
        {
            LogMgr.Log("LockPacket error ||| Packet Type = " + packType + " is lock");
            return;
        }

        if (bIsLock)
        {
            LogMgr.Log("LockPacket lock ||| Packet Type = " + packType);
            // The lock is taken before the packet goes out. Only the S2C_CONFIRM handler,
            // ClearLockList or Disconnect release it.
            m_listLockPacket.Add(packType);
        }

        // Types accepted by IsBlackListPacket never create wait records, so they never raise the
        // waiting indicator. Passing bIsWait as false skips tracking for any other type in the
        // same way.
        if (bIsWait && !CWaitNetData.IsBlackListPacket(packType))
        {
            bool bIsBattle = false;
            Dictionary<Packet.PacketTypeC2S, CWaitNetData> dicTotalWaitNetData = m_dicWaitNetData;
            if (pak.m_socketType == Packet.SOCKET_TYPE.BATTLE_SOCKET)
            {
                bIsBattle = true;
                dicTotalWaitNetData = m_dicWaitBattleNetData;
            }

            if (dicTotalWaitNetData == null)
                dicTotalWaitNetData = new Dictionary<Packet.PacketTypeC2S, CWaitNetData>();
            if (dicTotalWaitNetData != null)
            {
                CWaitNetData objNetData = null;
                // A repeat send of a type that is still outstanding reuses its record. On the game
                // socket the count rises by one and the deadline restarts; on the battle socket
                // only the deadline restarts. Example: two quick game-socket sends of one type
                // give a count of 2, so two confirms are needed before CheckNetWait drops the
                // record.
                if (dicTotalWaitNetData.ContainsKey(packType))
                {
                    objNetData = dicTotalWaitNetData[packType];
                    objNetData.ReSend(bIsBattle);
                }
                else
                {
                    // A first send creates a record with a count of 1 and a deadline NET_WAIT_TIME
                    // seconds ahead.
                    objNetData = new CWaitNetData(packType);
                    dicTotalWaitNetData[packType] = objNetData;
                }
            }
        }

        // The packet goes to PacketManager whatever the connection state is, and the wait record
        // is already in place by then.
        m_PacketManager.SendPacket(pak);
    }

    public void Initialize()
    {
        // The log hook is a static field on PacketManager, so it applies to every instance and is
        // set before the new instance is created.
        PacketManager.ms_LogFunc = (string s) => { LogMgr.Log(s); };
        m_PacketManager = new PacketManager();
        m_state = ConnectionState.NotConnect;
        // The send and receive enumerators are created once here and advanced by Update.
        // OnPacketRoute is handed over as the receive callback, and it is the entry point for
        // every handler below.
        m_sendCoroutine = m_PacketManager.StartSend();
        m_recvCoroutine = m_PacketManager.StartReceive(OnPacketRoute);
        m_listLockPacket.Clear();

        // This must run at most once per UnRegisterAllRouters, because routerMap.Add throws on a
        // type that is already present.
        RegisterAllRouters();
    }

    // 关闭战斗服务器的C#Socket
    public void CloseBattleSer()
    {
        if (m_PacketManager != null)
        {
            // Only the battle side is closed and its wait table cleared. Game-socket waits and all
            // locks stay in place.
            m_PacketManager.CloseBattleSer();
            if(m_dicWaitBattleNetData != null)
                m_dicWaitBattleNetData.Clear();
        }
    }

    public void Update()
    {
        // When CheckConnect reports false, the whole Update returns. Neither the enumerators nor
        // the waiting indicator are updated on that frame. Without a PacketManager, only the
        // indicator logic below runs.
        if (m_PacketManager != null)
        {
            // 检查网络情况
            if(!m_PacketManager.CheckConnect())
            {
                return;
            }
            // 协程更新
            if (m_state == ConnectionState.ConnectedToGS || m_BSstate == ConnectionState.ConnectedToBS)
            {
                // The enumerators are pumped only while at least one link is in a connected state.
                // In the ConnectingTo states they are left alone.
                try
                {
                    // 检查网络连接情况
                    if (!m_PacketManager.CheckOk())
                    {
                        // Both links are rechecked every frame. A failed check moves only its own
                        // state to NotConnect, and pumping continues as long as the other link is
                        // still connected.
                        m_state = ConnectionState.NotConnect;
                    }
                    if (!m_PacketManager.CheckBattleSerOk())
                    {
                        m_BSstate = ConnectionState.NotConnect;
                    }
                    // The condition is tested again after the rechecks, so a frame in which both
                    // links just dropped pumps nothing. Receive is advanced before send.
                    if (m_state != ConnectionState.NotConnect || m_BSstate != ConnectionState.NotConnect)
                    {                        
                        // 接收服务器返回信息的协程
                        m_recvCoroutine.MoveNext();
                        // 发送请求服务器的协程
                        m_sendCoroutine.MoveNext();
                    }
                }
                catch(SocketException SocEx)
                {
                    // A socket error discards every wait record and hides the indicator at once.
                    // CheckConnect is then called again with its result ignored, and the next
                    // Update acts on the new status.
                    LogMgr.Log(SocEx.ToString(), LogType.Error);
                    if(m_dicWaitNetData != null)
                        m_dicWaitNetData.Clear();
                    if(m_dicWaitBattleNetData != null)
                        m_dicWaitBattleNetData.Clear();
                    Singleton<TemplateWaiting>.Instance.OnShowWaiting(false);
                    m_PacketManager.CheckConnect();
                }
                catch (Exception Exc)
                {
                    // Any other exception is only logged. Both states keep the values set above.
                    LogMgr.Log(Exc.ToString(), LogType.Error);
                }
            }
        }

        float fCurTime = Time.realtimeSinceStartup;
        // The indicator shows when either table has an entry past its deadline. Because of the
        // short-circuit, the battle table is not scanned, and so not pruned, on frames where the
        // game table already reports one.
        bool bIsShow = CheckNetWait(m_dicWaitNetData, fCurTime) || CheckNetWait(m_dicWaitBattleNetData, fCurTime);

        // This runs every frame with the current result, so the indicator hides again as soon as
        // no entry is overdue.
        Singleton<TemplateWaiting>.Instance.OnShowWaiting(bIsShow);
    }

    private bool CheckNetWait(Dictionary<Packet.PacketTypeC2S, CWaitNetData> dicWaitNetData, float fCurTime)
    {
        bool bIsNeedShow = false;
        // A null or empty table reports false without doing any work.
        if (dicWaitNetData == null)
            return bIsNeedShow;

        if (dicWaitNetData.Count == 0)
            return bIsNeedShow;

        List<Packet.PacketTypeC2S> listNeedRemove = null;
        // The scan stops at the first overdue entry, so zero-count entries after it are pruned on
        // a later frame. Example: a record with count 1 and deadline 10.0 s, checked at 12.5 s,
        // returns true.
        foreach (Packet.PacketTypeC2S key in dicWaitNetData.Keys)
        {
            CWaitNetData objNetData = dicWaitNetData[key];
            // A null record, or one whose count has fallen to 0, is queued for removal and never
            // counts as overdue.
            if (objNetData == null || objNetData.nCount <= 0)
            {
                if (listNeedRemove == null)
                    listNeedRemove = new List<Packet.PacketTypeC2S>();
                listNeedRemove.Add(key);
                continue;
            }

            // A record still before its deadline is kept and checked again on later frames.
            if (fCurTime < objNetData.m_fStartShowTime)
                continue;

            bIsNeedShow = true;
            break;
        }
        if (listNeedRemove != null)
        {
            // Removal waits until the enumeration has ended, because changing a Dictionary inside
            // foreach throws InvalidOperationException.
            for (int i = 0; i < listNeedRemove.Count; i++)
            {
                dicWaitNetData.Remove(listNeedRemove[i]);
            }
        }

        return bIsNeedShow;
    }

    protected void SendHeartPkg()
    {
        // The heartbeat chain starts only if no listener is pending, so repeated time-sync packets
        // do not stack extra timers.
        if (!TCGTimer.Timer.Contain(heartListener))
        {
            AddHeartPkgTimer();
        }
    }

    protected void AddHeartPkgTimer()
    {
        DateTime tickTime = TimeMgr.CurrentDateTime;
        // Schedules a heartbeat five minutes after TimeMgr.CurrentDateTime. The callback sends
        // C2S_HEART_INFO and calls this method again, which stores the next listener in
        // heartListener.
        heartListener = TCGTimer.Timer.AddTimeListener(() => { Singleton<NetSender>.Instance.C2S_HEART_INFO(); AddHeartPkgTimer(); }, tickTime.AddMinutes(5), TCGTimer.TimerListerType.NULL);
    }

    public void StopHeartPkg()
    {
        // Removing the pending listener and nulling the field means the callback never fires
        // again, which ends the chain.
        if (heartListener != null)
        {
            TCGTimer.Timer.RemoveListener(heartListener);
            heartListener = null;
        }
    }

    public void SendBattleHeartPkg()
    {
        if (!TCGTimer.Timer.Contain(battleHeartListener))
        {
            AddBattleHeartPkgTimer();
        }
    }

    protected void AddBattleHeartPkgTimer()
    {
        // Uses the same five-minute chain for the battle socket, timed from
        // TimeMgr.CurrentBatDateTime and sending C2S_BATTLE_HEART_INFO.
        DateTime tickTime = TimeMgr.CurrentBatDateTime;
        battleHeartListener = TCGTimer.Timer.AddTimeListener(() => { Singleton<NetSender>.Instance.C2S_BATTLE_HEART_INFO(); AddBattleHeartPkgTimer(); }, tickTime.AddMinutes(5), TCGTimer.TimerListerType.NULL);
    }

    public void StopBattleHeartPkg()
    {
        if (battleHeartListener != null)
        {
            TCGTimer.Timer.RemoveListener(battleHeartListener);
            battleHeartListener = null;
        }
    }

    public CardDataVo CreateCardDVByServerData(tcgNetwork.HandCard handCard)
    {       
        // Maps a server hand card onto a CardDataVo. A bHero value of 1 marks a hero card and any
        // other value does not. The equip list is assigned as it is rather than rebuilt.
        CardDataVo cardDV = new CardDataVo(handCard.cardId);
        cardDV.m_nCardIndex = handCard.cardIndex;
        cardDV.m_nCurAtk = handCard.Atk;
        cardDV.m_nCurDef = handCard.Def;
        cardDV.m_nCurCost = handCard.cost;
        cardDV.m_bIsHeroCard = handCard.bHero == 1 ? true : false;
        cardDV.m_listEquip = handCard.equipList;
        return cardDV;
    }

    // 服务端协议返回
    [RouteAttribute(Packet.PacketTypeS2C.S2C_CONFIRM)]
    private void S2C_CONFIRM(tcgNetwork.S2C_ConfirmInfo info)
    {
        // msgHead holds the client packet type being confirmed, so it is cast to the C2S enum even
        // though it arrives inside a server packet.
        Packet.PacketTypeC2S s2cType = (Packet.PacketTypeC2S)info.msgHead;
        LogMgr.Log("====================== S2C_CONFIRM  s2c : type = " + s2cType + " time = " + Time.time);

        // This releases the Send lock for the type. Without it, every later Send of that type
        // would be dropped.
        if (m_listLockPacket.Contains(s2cType))
        {
            LogMgr.Log("LockPacket unlock suc ||| Packet Type = " + s2cType);
            m_listLockPacket.Remove(s2cType);
        }

        // 流量统计清空
        WaitNetReceiveHandle(s2cType);

        // A few confirmed types get their own follow-up before the common error handling below,
        // and every other type goes straight to that handling.
        if (s2cType == Packet.PacketTypeC2S.C2S_RECIPE)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_ARRAYCARDUI_EQUIP_RECIPE, info.code);
        }
        else if(s2cType == Packet.PacketTypeC2S.C2S_STOP_PVP)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, info.code);
        }
        else if (s2cType == Packet.PacketTypeC2S.C2S_BUY_ELITE_COUNT)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, info.code);
        }
        else if(s2cType == Packet.PacketTypeC2S.C2S_START_PVP)
        {
            // A confirmed PVP start switches to the loading scene and sets the PRE_PVP user
            // status.
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_LOAD);

            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_PVP, true);
        }
        else if(s2cType == Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO)
        {
            Globals.Instance.m_socialMgr.DestroyDialog();
            // For a friend fight, any nonzero code shows error table entry 1085, if that entry
            // exists. A positive code also triggers the generic error dialog below, so two dialogs
            // can appear.
            if(info.code != 0)
            {
                ErrorInfo errorInfo = null;
                StaticData.ms_dicErrorInfo.TryGetValue(1085, out errorInfo);
                if (errorInfo != null)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, errorInfo.strError, null, null, 1);
                }
            }
            // The friend status refresh is raised for every friend-fight confirm, whatever the
            // code.
            EventManager.SendEvent(GameEvent.EventType.UI_FRIEND_REFRESH_STATUS, info.code);
        }

        // A positive code opens the error dialog keyed by the code itself. Zero and negative codes
        // show nothing here.
        if (info.code > 0)
        {
            LogMgr.Log("[ERROR]:" + s2cType.ToString() + " " + info.code);
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, info.code, null, null, 1);
        }

        // NetSender is told about every confirm. The NETWORK_CONFIRM event is skipped only for
        // C2S_SLOG_CLIENT.
        Singleton<NetSender>.Instance.OnConfirm(new object[] { (Packet.PacketTypeC2S)info.msgHead, info.code });

        if (s2cType != Packet.PacketTypeC2S.C2S_SLOG_CLIENT)
            EventManager.SendEvent(GameEvent.EventType.NETWORK_CONFIRM, (Packet.PacketTypeC2S)info.msgHead, info.code);
    }

    // 服务端协议返回
    [RouteAttribute(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO)]
    private void SC_LoginCharHandle(tcgNetwork.S2C_LoginChar info)
    {
        // The level-up popup is queued only when a level was already known and the new one is
        // higher. On the first load m_nLv is 0, so nothing shows. Example: a stored level of 4 and
        // a packet level of 5 queue UserLVData(4, 5).
        if (Globals.Instance.m_userData.m_nLv > 0 && info.lv> Globals.Instance.m_userData.m_nLv)
        {
            UserLVData data = new UserLVData(Globals.Instance.m_userData.m_nLv, info.lv);
            Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.UPLEVEL, new object[] { data });
        }
        
        Globals.Instance.m_userData.m_nUserID = info.uid;
        Globals.Instance.m_userData.strUserName = info.username;          
        // The previous experience goes into m_nLastExp before m_nExp is overwritten, so both
        // values are available afterwards.
        Globals.Instance.m_userData.m_nLastExp = Globals.Instance.m_userData.m_nExp;
        Globals.Instance.m_userData.m_nLv = info.lv;
        Globals.Instance.m_userData.m_nExp = info.exp;
        Globals.Instance.m_userData.m_nGold = info.gold;
        Globals.Instance.m_userData.m_nRmb = info.rmb;
        Globals.Instance.m_userData.m_nTicket = info.ticket;
        Globals.Instance.m_userData.m_iconId = info.icon;
        Globals.Instance.m_userData.RegisterTime = info.registTime;
        
        EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_TITLE);        
        EventManager.SendEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED);     
        // 更新金钱
        EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money);

        // This runs last, after the events, once every field above holds the new values.
        Globals.Instance.m_userData.UpdateNewIconData();        
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_LOGIN_END)]
    private void SC_LoginEndHandle(tcgNetwork.LoginReturn info)
    {
        // 流量统计清空
        WaitNetReceiveHandle(Packet.PacketTypeC2S.C2S_LOGIN);

        // The login request's wait record is released above whether or not the login worked. A
        // nonzero errCode sets both connection states to NotConnect and still raises
        // NETWORK_LOGIN_END with the code; no socket is closed here.
        if (info.errCode != 0)
        {            
            Singleton<NetManager>.Instance.m_state = NetManager.ConnectionState.NotConnect;
            Singleton<NetManager>.Instance.m_BSstate = NetManager.ConnectionState.NotConnect;
            EventManager.SendEvent(GameEvent.EventType.NETWORK_LOGIN_END, info.errCode, info.serverTime);
            return;
        }

        // On success the main UI animation flag is reset, the user is marked online locally, and
        // OnLoginComplete runs with bFirst == 1, all before NETWORK_LOGIN_END is raised.
        Globals.Instance.m_bIsPlayMainUIAniEnd = false;
        // 登录完成即在线，服务器已知道，只改本地
        Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE, false);
        Globals.Instance.OnLoginComplete(info.bFirst == 1);
        EventManager.SendEvent(GameEvent.EventType.NETWORK_LOGIN_END, info.errCode, info.serverTime);
    }

    // 战斗信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_INFO)]
    private void S2C_BATTLE_INFO(tcgNetwork.S2C_BattleRoomInfo info)
    {
        // A battle room packet that arrives before login has finished flags the battle as a
        // reconnect. This handler never clears that flag.
        if(!Globals.Instance.m_userData.m_bIsLoginEnd)
        {
            Globals.Instance.m_userData.m_bIsBatReConnect = true;
        }
        Globals.Instance.m_userData.m_strBatSerIp = info.ip;
        Globals.Instance.m_userData.m_strBatSerPort = info.port;
        Globals.Instance.m_userData.m_strRoomType = info.roomId;
        Globals.Instance.m_userData.m_strRoomKey = info.roomKey;
        // Once the room data is stored and the event raised, the port string is parsed. int.Parse
        // throws on non-numeric text; OnPacketRoute logs the error, and no battle connect is
        // started.
        EventManager.SendEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK);
        // 连接BattleServer Socket
        int portNum = int.Parse(Globals.Instance.m_userData.m_strBatSerPort);
        Singleton<NetManager>.Instance.BeginConnectBattleServer(Globals.Instance.m_userData.m_strBatSerIp, portNum);
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_START)]
    private void SC_BattleStart(tcgNetwork.S2C_BattleStartInfo info)
    {
        LogMgr.Log("SC_BattleStart==============================");
        // In recording playback, once ORDER_BATTLE_START has been set by an earlier pass through
        // the full path below, a later battle start only replaces the enemy hand with this
        // packet's hand cards and raises the two recording events.
        if (Globals.Instance.m_isRecord==true && BattleRecord.Instance.ORDER_BATTLE_START == true)
        {
            int index = 0;
            CardDataVo enemyCard;
            BattleData.Instance.m_enemyData.m_listHandCards = new List<CardDataVo>();
            //显示起始敌方手牌
            for (index = 0; index < info.handCards.Count; index++)
            {
                enemyCard = CreateCardDVByServerData(info.handCards[index]);
                BattleData.Instance.m_enemyData.m_listHandCards.Add(enemyCard);
            }
            EventManager.SendEvent(GameEvent.EventType.RECORD_HIDE_PLAYER_HEAD);
            EventManager.SendEvent(GameEvent.EventType.RECORD_START2);
            return;
        }
        // On a live start, or the first recorded one, the battle data is reset before both
        // fighters are set up from their packet sections.
        BattleData.Instance.ReInit();
        BattleData.Instance.m_heroData.InitData(info.fighter.hp, info.fighter.magic, info.fighter.job, info.fighter.name,
                                                info.fighter.cardNum, info.fighter.cardLibrary, info.fighter.uid);
        BattleData.Instance.m_enemyData.InitData(info.oppFighter.hp, info.oppFighter.magic, info.oppFighter.job, info.oppFighter.name,
                                                info.oppFighter.cardNum, info.oppFighter.cardLibrary, info.oppFighter.uid);
        // A noChange value of 0 allows a hand change; any other value blocks it.
        BattleData.Instance.m_bIsCanChangeHandCard = info.noChange == 0 ? true : false;
        BattleData.Instance.m_battleType = (BATTLE_TYPE)info.battleType;

        int index1 = 0;
        CardDataVo heroCard;
            
        // On a live start the hand cards go to the hero only; the enemy hand is not filled.
        for (index1 = 0; index1 < info.handCards.Count; index1++)
        {
            heroCard = CreateCardDVByServerData(info.handCards[index1]);
            BattleData.Instance.m_heroData.m_listHandCards.Add(heroCard);
        }

        // Each side's board monsters are queued for initial placement. A null battleCards list
        // leaves that side's queue empty after the Clear.
        BattleData.Instance.m_queBattleIniHeroMonData.Clear();
        if (info.fighter.battleCards != null)
        {

            for (index1 = 0; index1 < info.fighter.battleCards.Count; index1++)
            {
                CliBatMonCardData cliMonCard = new CliBatMonCardData();
                cliMonCard.SetData(info.fighter.battleCards[index1]);
                BattleData.Instance.m_queBattleIniHeroMonData.Enqueue(cliMonCard);
            }
        }

        BattleData.Instance.m_queBattleIniEnemyMonData.Clear();
        if (info.oppFighter.battleCards != null)
        {
            for (index1 = 0; index1 < info.oppFighter.battleCards.Count; index1++)
            {
                CliBatMonCardData cliMonCard = new CliBatMonCardData();
                cliMonCard.SetData(info.oppFighter.battleCards[index1]);
                BattleData.Instance.m_queBattleIniEnemyMonData.Enqueue(cliMonCard);
            }
        }

        // The change-card and layout flags are reset so that the deal phase starts fresh from
        // BAT_STA_INTO.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_INTO;
        BattleData.Instance.m_bIsReqChangeHandCard = false;
        BattleData.Instance.m_bIsChangeHandCardOver = false;
        BattleData.Instance.m_bIsRecEmbattlePac = false;

        //播放录像
        if(Globals.Instance.m_isRecord==true)
        {
            // Playback sets ORDER_BATTLE_START, so the next battle start takes the enemy-hand
            // branch above. Playback raises RECORD_START, and live play raises BATTLE_START.
            BattleRecord.Instance.ORDER_BATTLE_START = true;
            EventManager.SendEvent(GameEvent.EventType.RECORD_START);
        }
        else
        EventManager.SendEvent(GameEvent.EventType.BATTLE_START);
    }

    // 战斗重连
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_RECONNECT)]
    private void S2C_BATTLE_RECONNECT(tcgNetwork.S2C_BattleReconnectInfo info)
    {
        // A reconnect rebuilds the battle from a snapshot. Fighters are set up with their maximum
        // hp and mana, and the current values are written over them further down.
        BattleData.Instance.ReInit();
        BattleData.Instance.m_bIsReConnect = true;
        // A hand change is never allowed after a reconnect.
        BattleData.Instance.m_bIsCanChangeHandCard = false;
        BattleData.Instance.m_nBigRound = info.bigRound;
        BattleData.Instance.m_battleType = (BATTLE_TYPE)info.battleType;
        BattleData.Instance.m_heroData.InitData(info.fighter.maxHp, info.fighter.maxMagic, info.fighter.job, info.fighter.name,
                                                info.fighter.cardNum, info.fighter.cardLibrary, info.fighter.uid);
        BattleData.Instance.m_enemyData.InitData(info.oppFighter.maxHp, info.oppFighter.maxMagic, info.oppFighter.job, info.oppFighter.name,
                                                    info.oppFighter.cardNum, info.oppFighter.cardLibrary, info.oppFighter.uid);  
        BattleData.Instance.m_heroData.m_nCurHp = info.fighter.hp;
        BattleData.Instance.m_heroData.m_nCurMana = info.fighter.magic;
        BattleData.Instance.m_enemyData.m_nCurHp = info.oppFighter.hp;
        BattleData.Instance.m_enemyData.m_nCurMana = info.oppFighter.magic;

        // 填入自己手牌
        for (int j = 0; j < info.handCards.Count; j++)
        {
            // A hand card whose cardIndex also appears in layoutList is already on the board and
            // is left out of the hand. Example: hand indices 1, 2 and 3 with layout index 2 give a
            // hand of 1 and 3.
            bool bEmb = false;
            for (int i = 0; i < info.layoutList.Count; i++)
            {
                if (info.layoutList[i].cardIndex == info.handCards[j].cardIndex)
                {
                    bEmb = true;
                    break;
                }
            }
            if(!bEmb)
            {
                CardDataVo handCard = CreateCardDVByServerData(info.handCards[j]);                
                BattleData.Instance.m_heroData.m_listHandCards.Add(handCard);
            }
        }

        // 填入己方怪卡
        BattleData.Instance.m_queBattleIniHeroMonData.Clear();
        if(info.fighter.battleCards != null)
        {

            for (int i = 0; i < info.fighter.battleCards.Count; i++)
            {
                CliBatMonCardData heroMonCard = new CliBatMonCardData();
                heroMonCard.SetData(info.fighter.battleCards[i]);
                BattleData.Instance.m_queBattleIniHeroMonData.Enqueue(heroMonCard);
            }
        }

        BattleData.Instance.m_queBattleIniEnemyMonData.Clear();
        if(info.oppFighter.battleCards != null)
        {
            for (int i = 0; i < info.oppFighter.battleCards.Count; i++)
            {
                CliBatMonCardData enemyMonCard = new CliBatMonCardData();
                enemyMonCard.SetData(info.oppFighter.battleCards[i]);
                BattleData.Instance.m_queBattleIniEnemyMonData.Enqueue(enemyMonCard);
            }
        }

        // 记录重连时 已在场上的 手牌布阵记录，需传入酱油中上场动作时防止可见重复上场怪卡
        for (int j = 0; j < info.layoutList.Count; j++)
        {
            // The same matches are recorded with their layout entry and card data. In the example
            // above only card 2 is recorded, and the break records at most one hand card per
            // layout entry.
            for (int i = 0; i < info.handCards.Count; i++)
            {
                if (info.layoutList[j].cardIndex == info.handCards[i].cardIndex)
                {
                    ReconnectCardEmbbattleRecord temp = new ReconnectCardEmbbattleRecord();
                    temp.layoutCard = info.layoutList[j];
                    temp.cardDataVo = CreateCardDVByServerData(info.handCards[i]);
                    BattleData.Instance.m_listReCoCardEmbattleRecord.Add(temp);
                    break;
                }
            }
        }

        BattleData.Instance.m_bIsReqChangeHandCard = false;
        BattleData.Instance.m_bIsChangeHandCardOver = false;
        BattleData.Instance.m_bIsRecEmbattlePac = false;
        // The stage time is stored for every stage. It also becomes the layout start time when the
        // stage is 1.
        BattleData.Instance.m_nBattleStageTime = info.stageTime;
        BattleData.Instance.m_bIsLayoutEnd = info.layoutEnd == 0 ? false : true;

        // Stage 0 resumes in dealing, stage 1 in layout, and any other value in record playback.
        if (info.stage == 0)
        {
            BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_DEAL;
        }
        else if(info.stage == 1)
        {
            BattleData.Instance.m_nStartLayoutTime = info.stageTime;
            BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
        }
        else
        {
            BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD;
        }        

        // A reconnect always raises BATTLE_START; it has no recording branch.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_START);
    }
    
    // 替换手牌
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_CHANGE_CARD)]
    private void SC_BattleChangeCard(tcgNetwork.S2C_BattleChangeInfo info)
    {
        // New cards always go to m_listChangeNewCards. In playback they are also appended to the
        // enemy hand when ORDER_BATTLE_CHANGE_CARD is set, and to the hero hand otherwise. This
        // handler does not toggle that flag.
        BattleData.Instance.m_listChangeNewCards = new List<CardDataVo>();
        for(int index = 0; index < info.handCards.Count; index++)
        {
            CardDataVo cardVo = CreateCardDVByServerData(info.handCards[index]);            
            BattleData.Instance.m_listChangeNewCards.Add(cardVo);
            if(Globals.Instance.m_isRecord)
            {
                if (BattleRecord.Instance.ORDER_BATTLE_CHANGE_CARD)
                {
                    BattleData.Instance.m_enemyData.m_listHandCards.Add(cardVo);
                }
                else
                {
                    BattleData.Instance.m_heroData.m_listHandCards.Add(cardVo);
                }
            }
        }
        // Every change packet moves the status to deal end. The change counts as finished only if
        // the player had asked for one.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END;
        if(BattleData.Instance.m_bIsReqChangeHandCard)
        {
            BattleData.Instance.m_bIsChangeHandCardOver = true;
        }

        if(Globals.Instance.m_isRecord)
        {
            EventManager.SendEvent(GameEvent.EventType.CHANGE_CARD);
        }
    }

    // 开始布阵
    [RouteAttribute(Packet.PacketTypeS2C.S2C_START_LAYOUT)]
    private void SC_StartEmbattle(tcgNetwork.S2C_StartLayout info)
    {
        // When battle events are still queued, this returns before anything below runs, including
        // the playback flag toggle.
        if (BattleData.Instance.m_queBattleEventShow.Count>0 )
        {
            //把布阵放入缓存等待，当没有被动事件时再播放
            BattleData.Instance.startLayoutInfo = info;
            return;
        }


        // In playback ORDER_BATTLE_LAYOUT picks the enemy or hero layout and is flipped
        // afterwards, so successive packets alternate. When the flag is false, the hero layout
        // plays and the flag becomes true; when it is true, the enemy layout plays and the flag
        // becomes false.
        if (Globals.Instance.m_isRecord)
        {
            if (BattleRecord.Instance.ORDER_BATTLE_LAYOUT)
            {
                BattleData.Instance.StartPlayLayoutEnemyInfo(info);
            }
            else
            {
                BattleData.Instance.StartPlayLayoutInfo(info);
            }
        }
        else
        BattleData.Instance.StartPlayLayoutInfo(info);

        if (Globals.Instance.m_isRecord)
        {
            if (BattleRecord.Instance.ORDER_BATTLE_LAYOUT)
            {
                BattleRecord.Instance.ORDER_BATTLE_LAYOUT = false;
            }
            else
            {
                BattleRecord.Instance.ORDER_BATTLE_LAYOUT = true;
            }
        }
    }

    // 结束布阵
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT)]
    private void SC_StartEmbattleEnd(tcgNetwork.S2C_BattleLayoutEvent info)
    {
        // The layout result ends the layout phase. A target selection still in progress is rolled
        // back, and the status moves to record playback.
        BattleData.Instance.m_bIsRecEmbattlePac = false;
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_ROLL_BACK, true);
        }
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD;

        // Enemy layout events are added to the end of the existing queue rather than replacing it.
        for (int i = 0; i < info.events.Count; i++)
        {
            BattleData.Instance.m_queBattleEnemyEmbattleRecord.Enqueue(info.events[i]);
        }

        // The enemy board list is rebuilt from scratch, and entries with a cardId of 0 or below
        // are skipped.
        BattleData.Instance.m_listBattleEnemyMon = new List<CliBatMonCardData>();
        for (int index = 0; index < info.battleCards.Count; index++)
        {
            if (info.battleCards[index].cardId <= 0)
                continue;
            CliBatMonCardData battleMon = new CliBatMonCardData();
            battleMon.SetData(info.battleCards[index]);
            BattleData.Instance.m_listBattleEnemyMon.Add(battleMon);
        }

        // The play events are raised only once m_bInitLoad is set; the data above is stored either
        // way. In playback ORDER_BATTLE_LAYOUT_EVENT picks the embattle or hrbattle event and is
        // then flipped.
        if (BattleData.Instance.m_bInitLoad)
        {
            if (Globals.Instance.m_isRecord)
            {
                if (BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT)
                {
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE);
                }
                else
                {
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_HRBATTLE);
                }
                BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT = !BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT;
            }
            else
                EventManager.SendEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE);
        }
    }

    // 战斗返回信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_EVENT)]
    private void SC_PlayBattleEvent(tcgNetwork.S2C_BattleEvents info)
    {
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD;
        // The status moves to record playback even for an empty packet. Each event is queued with
        // its position in the packet, and null entries still count toward that position: events a,
        // null, b get indices 0 and 2.
        if (info.events_Count > 0)
        {
            for (int i = 0; i < info.events.Count; i++)
            {
                tcgNetwork.EventInfo eventInfo = info.events[i];
                if (eventInfo == null)
                    continue;

                CliBattleEventData battleEventData = new CliBattleEventData();
                battleEventData.SetData(i, eventInfo);
                BattleData.Instance.m_queBattleEventShow.Enqueue(battleEventData);
            }
        }

        if (Globals.Instance.m_isRecord)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END);
        }
    }
    
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_END)]
    private void SC_BattleEnd(tcgNetwork.S2C_BattleEnd info)
    {        
        // Stars come from the packet, while favor, gold and gold count are reset to 0.
        // S2C_StageBattleEndReward writes those same fields, so its values survive only if it is
        // handled after this packet.
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardStars = info.star;
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardFavor = 0;
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold = 0;
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount = 0;

        int battleResult = 0;
        // The result is 1 only when the winner id equals the hero's net id. A winner of -1, or any
        // other id, gives 0.
        if (info.winner == -1)
            battleResult = 0;//战斗意外中断
        else if(info.winner == BattleData.Instance.m_heroData.m_nNetId)
        {
            battleResult = 1; //赢
        }
        else
        {
            battleResult = 0; //输
        }

        BattleData.Instance.m_nBatResult = battleResult;

        EventManager.SendEvent(GameEvent.EventType.BATTLE_BAT_END, battleResult);
        // Playback stops right after BATTLE_BAT_END, so neither teaching progress nor the lose
        // streak changes.
        if(Globals.Instance.m_isRecord == true)
        {
            return;
        }
        // A PVE win reports the enemy's net id to the teaching flow.
        if (BATTLE_TYPE.BATTLE_PVE == BattleData.Instance.m_battleType && battleResult == 1)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_PASS_PVE_BAT, BattleData.Instance.m_enemyData.m_nNetId);
        }
        // The lose streak is kept only while the elite stage is below
        // PVP_LOSE_TO_PVE_TIPS_OPEN_STAGE. From that stage on, the stored count is no longer
        // written.
        if(BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP &&
            ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage < GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.PVP_LOSE_TO_PVE_TIPS_OPEN_STAGE))
        {
            // A win stores 0. On a loss, the stored streak is parsed with TryParse, so missing or
            // bad text counts as 0, and one is added. The total is compared with LOSENUM1 once the
            // elite stage reaches the stage line, and with LOSENUM2 before that. Example: a stored
            // 2 with a target of 3 reaches 3, queues the popup and stores 0; a stored 1 stores 2.
            int consecutiveLose = 0;
            if(battleResult == 0)
            {
                consecutiveLose = 1;
                bool hasReach1 = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage >= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.PVP_LOSE_TO_PVE_TIPS_STAGELINE) ? true : false;
                int consecTarget = hasReach1 ? GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.PVP_LOSE_TO_PVE_TIPS_LOSENUM1) : GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.PVP_LOSE_TO_PVE_TIPS_LOSENUM2);
                string tempConsecutiveLoseStr = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CONTINUOUS_LOSE_COUNT);
                if (!string.IsNullOrEmpty(tempConsecutiveLoseStr))
                {
                    int loseCountValue = 0;
                    int.TryParse(tempConsecutiveLoseStr, out loseCountValue);
                    consecutiveLose += loseCountValue;
                }
                if (consecutiveLose >= consecTarget)
                {
                    consecutiveLose = 0;
                    Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.PVP_TO_PVE_TIPS);
                }
            }
            // The streak is saved as a decimal string.
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CONTINUOUS_LOSE_COUNT, consecutiveLose+"");
        }
    }
        
    // 开始布阵返回
    [RouteAttribute(Packet.PacketTypeS2C.S2C_LAYOUT_RETURN)]
    private void SC_EmbattleReturn(tcgNetwork.S2C_LayoutReturn info)
    {
    }

    // 卡组信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_GROUP_CARD_INFO)]
    private void SC_GroupCardInfo(tcgNetwork.S2C_GroupCardInfo info)
    {
        // The deck list is rebuilt from scratch. Within a deck, a repeated cardId keeps the last
        // count given.
        Globals.Instance.m_userCardGroupData.grouplistinfo.Clear();
        for (int i = 0; i < info.groupCardInfo.Count; i ++)
        {
            tcgNetwork.GroupCardInfo group = info.groupCardInfo[i];
            Dictionary<int, int> cardlist = new Dictionary<int, int>();
            for (int j = 0; j < group.cardList.Count; j ++)
            {
                cardlist[group.cardList[j].cardId] = group.cardList[j].num;
            }
            GroupListData groupinfo = new GroupListData(group.cardIndex, group.name, group.jobId, group.equipList, cardlist);
            // Decks whose cardIndex is above CARD_GROUP_MAX_NUM are built but not kept.
            if (group.cardIndex <= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARD_GROUP_MAX_NUM))
                Globals.Instance.m_userCardGroupData.grouplistinfo.Add(groupinfo);
        }

        // With new-card replacement switched on, the replacement model rechecks the decks that
        // were just loaded.
        if (Globals.Instance.m_userData.IsOpenNewCardReplace)
       {
           TCG.NewCardReplaceData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData>();
           if (model != null)
           {
               model.CheckCardReplace();
           }
       }

        return;
    }

    // 拥有卡组信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO)]
    private void SC_OwnCardInfo(tcgNetwork.S2C_OwnCardInfo info)
    {
        // 初始化游戏(服务器要求的)三补足
        if (info.bInit == 1)
        {
            // An init packet first resets the collection to every card with nFree 1 in static
            // config. Rarity 3 or lower gets NORMAL_SINGLE_CARDNUM_MAX copies and higher rarity
            // gets one copy, and the packet entries then override these.
            int defnum = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NORMAL_SINGLE_CARDNUM_MAX);
            Globals.Instance.m_userCardGroupData.owncardinfo.Clear();
            foreach (KeyValuePair<int, CardInfo> kv in StaticData.ms_cardConfigDic)
            {
                if (kv.Value.nFree == 1)
                {
                    if ((kv.Value.nRare <= 3))
                    {
                        Globals.Instance.m_userCardGroupData.owncardinfo[kv.Key] = defnum;
                    }
                    else
                    {
                        Globals.Instance.m_userCardGroupData.owncardinfo[kv.Key] = 1;
                    }
                }
            }
        }

        List<int> NewCardList = new List<int>();

        for (int i = 0; i < info.cardList.Count; i++)
        {
            if (info.cardList[i].num == 0)
            {
                 if (Globals.Instance.m_userCardGroupData.owncardinfo.ContainsKey(info.cardList[i].cardId))
                 {
                     Globals.Instance.m_userCardGroupData.owncardinfo.Remove(info.cardList[i].cardId);
                }
            }

            // 计算新卡片
            if (info.bInit == 0 && info.cardList[i].num > Globals.Instance.m_userCardGroupData.GetCardNum(info.cardList[i].cardId))
            {
                // 存储新卡的信息为己读
                PlayerPrefs.SetInt("newCard_" + Globals.Instance.m_userData.m_nUserID + info.cardList[i].cardId, 1);                
                // The new-card test runs before the count for the card is overwritten just below,
                // so it compares against the old count, and it is skipped on init packets. The
                // PlayerPrefs key joins the user id and card id with no separator: user 12 and
                // card 345 give newCard_12345.
                NewCardList.Add(info.cardList[i].cardId);
            }

            // 记录获取的卡信息
            Globals.Instance.m_userCardGroupData.owncardinfo[info.cardList[i].cardId] = info.cardList[i].num;
        }

        // Only non-init packets hand new cards to the replacement model, so a login load never
        // triggers replacements.
        if (info.bInit == 0 && Globals.Instance.m_userData.IsOpenNewCardReplace)
        {
            // 用新卡来替换卡库中的卡
            TCG.NewCardReplaceData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData>();
            if (model != null)
            {
                model.AddNewCardForReplace(NewCardList);
            }
        }
        return;
    }

    // 碎片兑换卡片
    [RouteAttribute(Packet.PacketTypeS2C.S2C_AUTO_MAKE_CARD)]
    private void S2C_AUTO_MAKE_CARD(tcgNetwork.S2C_AutoMakeCard info)
    {
        // Queues the piece-built popup with the card id as its only argument.
        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.PIECE_BILD, new object[] { info.cardId });
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_VITALITY_INFO)]
    private void SC_VitalitInfo(tcgNetwork.S2C_VitalityInfo info)
    {
    }

    // 时间信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SERVER_TIME)]
    private void SC_UpdateServerTime(tcgNetwork.S2C_ServerTime info)
    {
        // A server time of 0 or below is ignored. Otherwise the zone is set before the sync time,
        // and the first valid sync starts the heartbeat chain.
        if(info.serverTime > 0)
        {
            TimeMgr.ServerTimeZone = info.timezone;
            TimeMgr.ServerSyncTime = info.serverTime;
            SendHeartPkg();
        }
    }

    // 时间信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_SERVER_TIME)]
    private void S2C_BATTLE_SERVER_TIME(tcgNetwork.S2C_ServerTime info)
    {
        if (info.serverTime > 0)
        {
            // SetBatTime receives clientNo together with the zone and server time, and the first
            // valid sync starts the battle heartbeat.
            TimeMgr.SetBatTime(info.clientNo, info.timezone, info.serverTime);
            SendBattleHeartPkg();
        }
    }

    // 关卡stageRewardedList
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAGE_STAR_INFO)]
    private void SC_StageStarInfo(tcgNetwork.S2C_StageStarInfo info)
    {
        // A bInit of 1 clears the star table first, so the packet is a full list; otherwise its
        // entries merge into the stars already held.
        ModuleGIMainMenu.Instance.m_pveData.m_nStarRefType = info.bInit;

        if (ModuleGIMainMenu.Instance.m_pveData.m_nStarRefType == 1)
        {
            ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.Clear();
        }

        for (int index1 = 0; index1 < info.stageStarList.Count; index1++)
        {
            if (info.stageStarList[index1] == null)
                continue;

            int stageBeforeStar = 0;

            // Each listed stage's stars overwrite the stored value, and a stage not yet known is
            // added.
            if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.TryGetValue(info.stageStarList[index1].stageId, out stageBeforeStar))
            {
                if (info.stageStarList[index1].star != stageBeforeStar)
                {
                    ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar[info.stageStarList[index1].stageId] = info.stageStarList[index1].star;
                }
            }
            else
            {
                stageBeforeStar = info.stageStarList[index1].star;
                ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar[info.stageStarList[index1].stageId] = info.stageStarList[index1].star;
            }
        }

        // Chapter totals are recomputed for every configured chapter, not only the ones touched.
        // Each total sums the stored stars of the chapter's stage ids from m_dicChapterEnter, and
        // stages without stars count as 0. Example: stages 101, 102 and 103 with 3 and 2 stars on
        // the first two give 5.
        List<ChapterInfo> chapterlist = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config);

        for (int index2 = 0; index2 < chapterlist.Count; index2++)
        {
            int nChapterId = chapterlist[index2].nChapterID;
            int nChapterStar = 0;
            // The total is zeroed first, so a chapter with no entry in m_dicChapterEnter ends at
            // 0.
            ModuleGIMainMenu.Instance.m_pveData.m_dicChapterStar[nChapterId] = 0;
            ArrayList stageIDArray;
            BattleEnterInfo.m_dicChapterEnter.TryGetValue(nChapterId, out stageIDArray);
            if (stageIDArray != null)
            {
                for (int i = 0; i < stageIDArray.Count; i++)
                {
                    int nStageId = (int)stageIDArray[i];
                    if (!ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.ContainsKey(nStageId))
                        continue;

                    nChapterStar += ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar[nStageId];
                }
            }

            ModuleGIMainMenu.Instance.m_pveData.m_dicChapterStar[nChapterId] = nChapterStar;
        }
    }

    // 更新关卡次数
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAGE_COUNT_INFO)]
    private void SC_StageCountInfo(tcgNetwork.S2C_StageCountInfo info)
    {
        // A bInit of 1 clears the count table first. Existing stages update only their remaining
        // and bought counts, and maxCount is set only when a stage is first added.
        ModuleGIMainMenu.Instance.m_pveData.m_nCountRefType = info.bInit;

        if (ModuleGIMainMenu.Instance.m_pveData.m_nCountRefType == 1)
        {
            ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.Clear();
        }

        for (int index = 0; index < info.stageCountList.Count; index++)
        {
            if (info.stageCountList[index] == null)
                continue;

            PVECountData beforeData;

            if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.TryGetValue(info.stageCountList[index].stageId, out beforeData))
            {
                PVECountData stageCountData = ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[info.stageCountList[index].stageId];
                if (info.stageCountList[index].remainCount != beforeData.m_nRemainCount)
                {
                    stageCountData.m_nRemainCount = info.stageCountList[index].remainCount;
                }

                if (info.stageCountList[index].buyCount != beforeData.m_nBuyCount)
                {
                    stageCountData.m_nBuyCount = info.stageCountList[index].buyCount;
                }

                ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[info.stageCountList[index].stageId] = stageCountData;
            }
            else
            {
                PVECountData stageCountData = new PVECountData(info.stageCountList[index].buyCount,
                                                                info.stageCountList[index].maxCount,
                                                                info.stageCountList[index].remainCount);
                ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[info.stageCountList[index].stageId] = stageCountData;
            }
        }
        // Both UI events fire after every count packet, even an empty one.
        EventManager.SendEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT);

        EventManager.SendEvent(GameEvent.EventType.UI_TEAM_CLOSE_CHECK_UI);
    }

    // 关卡进度信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAGE_SCHEDULE_INFO)]
    private void SC_StageScheduleInfo(tcgNetwork.S2C_StageScheduleInfo info)
    {
        // SC_BattleEnd compares the elite stage stored here with the PVP lose-tip thresholds.
        ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage = info.elite;
        ModuleGIMainMenu.Instance.m_pveData.stageRewardedList = info.stageList;
        ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList = info.chapterList;
        ModuleGIMainMenu.Instance.m_pveData.chapterRewardedDailyList = info.chapterRewardList;
    }

    // 关卡扫荡后奖励
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAGE_SWEEP_REWARD)]
    private void SC_StageSweepReward(tcgNetwork.S2C_StageSweepReward info)
    {
        // Earlier sweep results are cleared. Each non-null sweep round becomes one SweepRewardData
        // holding its non-null key and value rewards.
        ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Clear();
        ModuleGIMainMenu.Instance.m_pveData.m_nSweepRewardGold = info.gold;
        ModuleGIMainMenu.Instance.m_pveData.m_nSweepRewardExp = info.exp;

        for (int index = 0; index < info.rewards.Count; index++)
        {
            if (info.rewards[index] == null)
                continue;

            List<RewardObjectData> rewardList = new List<RewardObjectData>();
            for (int index1 = 0; index1 < info.rewards[index].rewards.Count; index1++)
            {
                if (info.rewards[index].rewards[index1] == null)
                    continue;

                RewardObjectData objData = new RewardObjectData(info.rewards[index].rewards[index1].key, info.rewards[index].rewards[index1].value);
                rewardList.Add(objData);
            }

            SweepRewardData data = new SweepRewardData(rewardList);
            ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Add(data);
        }

        EventManager.SendEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD);
    }
    
    // 关卡战斗后奖励
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAGE_BATTLE_END_REWARD)]
    private void S2C_StageBattleEndReward(tcgNetwork.S2C_StageBattleEndReward info)
    {
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardExp = info.exp;
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold = info.gold;
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount = info.goldCount;
        ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardFavor = info.favor;
        // The reward list is cleared and refilled in packet order, skipping null entries, before
        // the UI event.
        ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Clear();

        for (int index = 0; index < info.rewards.Count; index++)
        {
            if (info.rewards[index] == null)
                continue;

            RewardObjectData objData = new RewardObjectData(info.rewards[index].key, info.rewards[index].value);
            ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Add(objData);
        }
        
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD);
    }
    
    // 解锁相关模块
    [RouteAttribute(Packet.PacketTypeS2C.S2C_UNLOCK_INFO)]
    private void S2C_UnlockInfo(tcgNetwork.S2C_UnlockInfo info)
    {

    }
    
    // 背包信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BAG_INFO)]
    private void S2C_BagInfo(tcgNetwork.S2C_BagInfo info)
    {
        // An isInit of 1 empties the bag first; otherwise only the listed items change.
        if (info.isInit == 1)
        {
            Globals.Instance.m_Items.Clear();
        }
        for (int i = 0; i < info.items.Count; i ++)
        {
            Globals.Instance.m_Items.setItemNum(info.items[i].itemId, info.items[i].itemNum);
        }
    }
 
    [RouteAttribute(Packet.PacketTypeS2C.S2C_DRAW_REWARD_INFO)]
    private void S2C_DrawCardInfo(tcgNetwork.S2C_DrawCardInfo drawCardInfo)
    {
        // The parsed draw result travels with the event, and nothing is stored here.
        CardShopData.DrawCardData drawData = new CardShopData.DrawCardData();
        drawData.Parse(drawCardInfo);

        EventManager.SendEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, drawData);

        return;
    }

    // 领取奖励的冷却时间（紧接着领取奖励的S2C_DrawCardInfo之后发送）
    [RouteAttribute(Packet.PacketTypeS2C.S2C_DRAW_TIME_INFO)]
    private void S2C_DrawCardTimeInfo(tcgNetwork.S2C_DrawTimeInfo drawTimeInfo)
    {
        Dictionary<int, UserCardShopCD.DrawCardCD> dicPackID2ShopInfo = Globals.Instance.m_userCardShopCD.m_dicPackID2ShopInfo;
        List<CardShopInfo> listCardShopConfig = StaticData.GetDataList<CardShopInfo>(StaticData.DataType.DT_CardShop_Config);
        // The first time-info packet seeds a cooldown entry with zero times for every configured
        // pack except id 0. Pack 3 takes weeks, pack 5 takes weeks2 plus 5, and other packs take
        // 0. Example: a weeks2 of 2 gives pack 5 a weeks value of 7.
        if (dicPackID2ShopInfo.Count == 0)
        {
            for (int i = 0; i < listCardShopConfig.Count; ++i)
            {
                CardShopInfo cardShopInfo = listCardShopConfig[i];
                int packID = cardShopInfo.ID;
                if (packID == 0)
                {
                    continue;
                }

                int weeks = 0;
                if (packID == 3)
                {
                    weeks = drawTimeInfo.weeks;
                }
                else if (packID == 5)
                {
                    weeks = drawTimeInfo.weeks2 + 5;
                }
                dicPackID2ShopInfo[packID] = new UserCardShopCD.DrawCardCD()
                                                {
                                                    drawTime = 0,
                                                    drawCount = 0,
                                                    drawId = packID,
                                                    weeks = weeks
                };
            }
        }
        
        // The flat list is rebuilt from this packet. In the dictionary, listed packs are replaced
        // and unlisted ones keep their earlier values.
        Globals.Instance.m_userCardShopCD.m_PackShopInfo.Clear();        

        // Entries with a drawId of 0 are skipped, and the weeks rule is the same as in the seeding
        // above.
        for (int i = 0; i < drawTimeInfo.times_Count; ++i)
        {            
            tcgNetwork.DrawCardTime cardDrawTime = drawTimeInfo.times_Get(i);
            if (cardDrawTime.drawId == 0)
            {                
                continue;
            }
            int weeks = 0;
            if (cardDrawTime.drawId == 3)
            {
                weeks = drawTimeInfo.weeks;
            }
            else if (cardDrawTime.drawId == 5)
            {
                weeks = drawTimeInfo.weeks2 + 5;
            }                
            UserCardShopCD.DrawCardCD drawCardCD = new UserCardShopCD.DrawCardCD() 
                                                    {
                                                        drawId = cardDrawTime.drawId,
                                                        drawTime = cardDrawTime.drawTime,
                                                        drawCount = cardDrawTime.drawCount,
                                                        tenDrawTime = cardDrawTime.tenDrawTime,
                                                        weeks = weeks
                                                    };
            dicPackID2ShopInfo[cardDrawTime.drawId] = drawCardCD;    
            Globals.Instance.m_userCardShopCD.m_PackShopInfo.Add(drawCardCD);
            continue;             
        }

        EventManager.SendEvent(GameEvent.EventType.UI_DRAWCARD_GET_COOLDOWN_TIME, drawTimeInfo);

        return;
    }
    
    #region 竞技场
    // 竞技场信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_ARENA_INFO)]
    private void S2C_ARENA_INFO(tcgNetwork.S2C_ArenaInfo info)
    {
        // Base cards are replaced each time, and the counters are copied straight from the packet.
        Globals.Instance.m_arenaData.m_listBaseCard.Clear();

        Globals.Instance.m_arenaData.m_nStatus = info.status;
        Globals.Instance.m_arenaData.m_nFail = info.fail;
        Globals.Instance.m_arenaData.m_nWin = info.win;
        Globals.Instance.m_arenaData.m_nHeroId = info.heroId;
        Globals.Instance.m_arenaData.m_nBestWinNum = info.bestWin;
        for (int index = 0; index < info.cardList.Count; index ++)
        {
            CardInGroupData baseCard = new CardInGroupData(info.cardList[index].cardId, info.cardList[index].num);
            Globals.Instance.m_arenaData.m_listBaseCard.Add(baseCard);
        }

        // With a heroId of -1, the choice list is copied into m_listHeroID. With any other heroId
        // and a status of 1, the list is read as choices for two groups of five.
        if(Globals.Instance.m_arenaData.m_nHeroId == -1)
        {            
            Globals.Instance.m_arenaData.m_listHeroID.Clear();
            for (int index = 0; index < info.choiceList.Count; index ++)
            {
                Globals.Instance.m_arenaData.m_listHeroID.Add(info.choiceList[index]);
            }
        }
        else if(Globals.Instance.m_arenaData.m_nStatus == 1)
        {
            // 填入卡组
            if (info.choiceList.Count >= 3)
            {
                // Each group repeats its second and third choice: choices 10, 11 and 12 give group
                // 0 as 10, 11, 11, 12, 12. Fewer than 3 choices leave group 0 unchanged, and fewer
                // than 6 leave group 1 unchanged.
                Globals.Instance.m_arenaData.m_cardGroupID[0] = new int[] { 
                                                                             info.choiceList[0], info.choiceList[1], info.choiceList[1], info.choiceList[2], info.choiceList[2] 
                };
            }
            
            if (info.choiceList.Count >= 6)
            {
                Globals.Instance.m_arenaData.m_cardGroupID[1] = new int[] { 
                                                                            info.choiceList[3], info.choiceList[4], info.choiceList[4], info.choiceList[5], info.choiceList[5] 
                };
            }
        }
        
        EventManager.SendEvent(GameEvent.EventType.UI_SHOW_WAITING_UI);
        EventManager.SendEvent(GameEvent.EventType.UI_ARENA_REFRESH_STATUS);
        EventManager.SendEvent(GameEvent.EventType.UI_ARENA_REFRESH_CARD_GROUP);
    }

    // 竞技场战斗后奖励
    [RouteAttribute(Packet.PacketTypeS2C.S2C_ARENA_REWARD_INFO)]
    private void S2C_ARENA_REWARD_INFO(tcgNetwork.S2C_ArenaRewardInfo info)
    {
        // Arena rewards replace the earlier list before the reward UI opens.
        Globals.Instance.m_arenaData.m_listReward.Clear();
        for (int index = 0; index < info.rewards.Count; index++)
        {
            RewardObjectData objData = new RewardObjectData(info.rewards[index].rewardId, info.rewards[index].rewardNum);
            Globals.Instance.m_arenaData.m_listReward.Add(objData);
        }
        EventManager.SendEvent(GameEvent.EventType.UI_SHOW_ARENA_REWARD);
    }
    #endregion
    
    #region 日常成就

    // 主线信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_MAIN_QUEST_INFO)]
    private void S2C_MAIN_QUEST_INFO(tcgNetwork.S2C_MainQuestInfo info)
    {        
    }

    // 日常信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_DAILY_QUEST_INFO)]
    private void S2C_DAILY_QUEST_INFO(tcgNetwork.S2C_DailyQuestInfo info)
    {
        Globals.Instance.m_questInfo.ProcessNetMassage(info);        
    }

    // 挑战信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_CHALLENGE_INFO)]
    private void S2C_CHALLENGE_INFO(tcgNetwork.S2C_ChallengeQuestInfo info)
    {
    }

    #endregion
    
    #region 天梯赛
    // 天梯赛信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAIR_INFO)]
    private void S2C_STAIR_INFO(tcgNetwork.S2C_StairInfo info)
    {
        // The old star and stair are read before ShowRankLegend overwrites them, so the event
        // carries both the before and the after values.
        int lastStar = Globals.Instance.m_userData.m_star;
        int lastStair = Globals.Instance.m_userData.m_stair;
        
        ShowRankLegend(info);
        EventManager.SendEvent(GameEvent.EventType.STAIR_IN_BATTLE, lastStar, info.star, lastStair, info.stair);
    }

    private void ShowRankLegend(tcgNetwork.S2C_StairInfo info)
    {
        // Old stair data counts as present when either old field is nonzero, and any nonzero
        // stairChest counts as a pickable reward.
        bool hasOldData = info.oldStair != 0 || info.oldStairScore != 0;
        bool hasChest = !(info.stairChest == 0);

        Globals.Instance.m_userData.hasPvPReview = hasOldData;
        Globals.Instance.m_userData.hasPickableReward = hasChest;
        Globals.Instance.m_userData.oldStair = info.oldStair;
        
        // An m_oldStairScore of -1 means no earlier score exists, so the first packet sets old and
        // current to the same value. Later packets move the current score into old first. Example:
        // with 1200 held and 1250 received, old becomes 1200 and current 1250.
        if(Globals.Instance.m_userData.m_oldStairScore == -1)
        {
            Globals.Instance.m_userData.m_oldStairScore = info.stairScore;
            Globals.Instance.m_userData.m_stairScore = info.stairScore;
        }
        else
        {
            Globals.Instance.m_userData.m_oldStairScore = Globals.Instance.m_userData.m_stairScore;
            Globals.Instance.m_userData.m_stairScore = info.stairScore;
        }

        Globals.Instance.m_userData.m_star = info.star;
        Globals.Instance.m_userData.m_stair = info.stair;
        Globals.Instance.m_userData.m_stairScore = info.stairScore;
        Globals.Instance.m_userData.m_starInited = true;

        // With a positive stair score, the season best stair is copied as it is. Otherwise a value
        // of 0 or below becomes StairInfo.MIN_LEVEL.
        Globals.Instance.m_userData.m_seasonBestScore = info.seasonBestScore;
        if (info.stairScore > 0)
        {
            Globals.Instance.m_userData.m_seasonBestStair = info.seasonBestStair;//天梯等级，在天梯模式下不为0
        }
        else
        {
            Globals.Instance.m_userData.m_seasonBestStair = info.seasonBestStair <= 0 ? StairInfo.MIN_LEVEL : info.seasonBestStair;
        }
    }
    #endregion
    
    #region 社交信息
    // 聊天信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_CHAT_INFO)]
    private void S2C_CHAT_INFO(tcgNetwork.S2C_ChatInfo info)
    {
        Globals.Instance.m_socialMgr.ProcessChat(info);

    }
    // 好友信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_FRIEND_INFO)]
    private void S2C_FRIEND_INFO(tcgNetwork.S2C_FriendInfo info)
    {
        Globals.Instance.m_socialMgr.ProcessFriendInfo(info);        
    }
    // 好友切磋信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_FIGHT_INFO)]
    private void S2C_FIGHT_INFO(tcgNetwork.S2C_FightInfo info)
    {
        // A type 1 fight packet gets a refusal, and is not passed on, when the user's status does
        // not allow a challenge. Every other case goes to ProcessFriendBattle.
        GameDefine.UserStatus us = Globals.Instance.m_userData.status;
        bool isChallenge = GameDefine.GetUserStatusChallenge(us);
        // 拒绝邀请（当前正处于布阵准备开始战斗，或者已经开始战斗）
        if (!isChallenge && info.type == 1)
        {
            Globals.Instance.m_socialMgr.Net_AcceptBattle(info.uid, false);
            return;
        }
        Globals.Instance.m_socialMgr.ProcessFriendBattle(info);                
    }
    #endregion

    #region 公告信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_ANNOUNCE_INFO)]
    private void S2C_ANNOUNCE_INFO(tcgNetwork.S2C_AnnounceInfo info)
    {
        // A null packet is ignored; otherwise it becomes a notice pushed to the notify queue.
        if (info == null)
            return;
        ServerNoticeData notifyInfo = new ServerNoticeData(info.announceId, info.message, info.keyVals,
                                                info.startTime, info.endTime, info.loopTime);
        Globals.Instance.m_notifyInfo.PushNotify(notifyInfo);
    }
    #endregion

    #region 好感度信息

    // 英雄好感度信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_FAVOR_INFO)]
    private void S2C_FAVOR_INFO(tcgNetwork.S2C_HeroFavorInfo info)
    {
        Globals.Instance.m_favorInfo.Process_S2C_HeroFavorInfo(info);
    }

    #endregion

    #region 邮件
    [RouteAttribute(Packet.PacketTypeS2C.S2C_MAIL_INFO)]
    private void S2C_MAIL_INFO(tcgNetwork.S2C_MailInfo info)
    {
        MailMgr.Instance.ProcessNetMsg(info);
    }
    #endregion

    #region 团队PVP相关
    // 对方说话
    [RouteAttribute(Packet.PacketTypeS2C.S2C_BATTLE_SAY)]
    private void SC_Battle_Say(tcgNetwork.FriendStatus info)
    {
        int uid = info.uid;
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, uid);
    }
    #endregion

    #region 好友状态
    [RouteAttribute(Packet.PacketTypeS2C.S2C_FRIEND_STATUE)]
    private void SC_Friend_Statue(tcgNetwork.FriendStatus info)
    {
        // Only a friend already in m_CurrentFriend is updated, and the refresh event fires even
        // when no friend matches.
        SocialMgr.FriendInfo friendInfo = Globals.Instance.m_socialMgr.m_CurrentFriend.Find(friend => { return friend.uid == info.uid; });
        if (friendInfo != null)
            friendInfo.status = info.status;
        EventManager.SendEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT);
    }
    #endregion

    #region 官方公告
    [RouteAttribute(Packet.PacketTypeS2C.S2C_LV_UP_INFO)]
    private void SC_LV_UP_INFO(tcgNetwork.S2C_LvUpInfo info)
    {
    }
    #endregion

    #region 团队PVP相关
    // 团队商店
    [RouteAttribute(Packet.PacketTypeS2C.S2C_TEAM_SHOP_INFO)]
    private void SC_TEAM_SHOP_INFO(tcgNetwork.S2C_TeamShopInfo info)
    {
        // Bought shop indices replace the earlier list, and the reset count is stored after the
        // shop event.
        ModuleGIMainMenu.Instance.m_teamBattleData.m_listAlreadyBuyItem.Clear();
        for (int index = 0; index < info.shopIndexList.Count; index++)
        {
            ModuleGIMainMenu.Instance.m_teamBattleData.m_listAlreadyBuyItem.Add(info.shopIndexList[index]);
        }
        EventManager.SendEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP);

        ModuleGIMainMenu.Instance.m_teamBattleData.m_nRefreshShopCount = info.resetCount;

        EventManager.SendEvent(GameEvent.EventType.UI_TEAM_CLOSE_CHECK_UI);
    }
    #endregion
    
    #region 兑换码
    // 兑换码兑换
    [RouteAttribute(Packet.PacketTypeS2C.S2C_CDKEY_REWARD_INFO)]
    private void SC_EXCHANGE_REWARD(tcgNetwork.S2C_CdKeyRewardInfo info)
    {
        // The rewards go to the UI in packet order and are not stored.
        List<RewardObjectData> dataList = new List<RewardObjectData>();
        for (int i = 0; i < info.rewards.Count; i++)
        {
            RewardObjectData objData = new RewardObjectData(info.rewards[i].rewardId, info.rewards[i].rewardNum);
            dataList.Add(objData);
        }        
        EventManager.SendEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD,dataList);
    }
    #endregion

    #region 查看信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_WATCH_FRIEND)]
    private void SC_WATCH_FRIEND(tcgNetwork.S2C_WatchInfo info)
    {
        // One watch packet feeds the friend detail, the rank detail and the PlayerWatchData
        // module. A stair of 0 or below is shown as StairInfo.MIN_LEVEL.
        Globals.Instance.m_socialMgr.ProcessFriendDetail(info);
        Globals.Instance.m_RankMgr.ProcessPlayerDetail(info);

        TCG.PlayerWatchData pWatchData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerWatchData>();
        pWatchData.bestWin.Value = info.bestWin;
        pWatchData.heroIdList.Value = info.heroIdList;
        pWatchData.stair.Value = info.stair <= 0? StairInfo.MIN_LEVEL:info.stair;
        pWatchData.star.Value = info.star;
        pWatchData.stairScore.Value = info.stairScore;
        pWatchData.guildName.Value = info.guildName;
    }
    #endregion

    #region 团队PVP相关信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_TEAM_PVP_INFO)]
    void S2C_TEAM_PVP_INFO(tcgNetwork.S2C_TeamPvpInfo info)
    {
        ModuleGIMainMenu.Instance.m_teamBattleData.m_nBestKillNum = info.todayNum;
        ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore = info.score;
    }
    #endregion

    #region 天梯小宝箱
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAIR_CHEST_INFO)]
    private void S2C_STAIR_CHEST_INFO(tcgNetwork.S2C_StairChestInfo info)
    {
    }
    #endregion


    #region 天梯小宝箱领取得到的卡
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAIR_REWARD_INFO)]
    private void S2C_STAIR_REWARD_INFO(tcgNetwork.S2C_RewardInfo info)
    {
    }
    #endregion

    #region 通用数据存储
    [RouteAttribute(Packet.PacketTypeS2C.S2C_COMMON_PAIR)]
    private void S2C_SET_COMMON_PAIR(tcgNetwork.S2C_SetCommonPair info)
    {
        // The whole packet is skipped when the pair table, the packet or its pair list is null,
        // and a single pair with no key is skipped.
        if (Globals.Instance.m_userData.m_dicCommonPairData == null || info == null || info.pairs == null)
            return;
        foreach (var each in info.pairs)
        {
            if (each == null) continue;
            if (string.IsNullOrEmpty(each.key)) continue;
            UserData.COMMON_PAIR_KEY enumkey = UserData.COMMON_PAIR_KEY.NONE;
            try
            {
                // Enum.Parse is case-sensitive and throws for a key that matches no
                // COMMON_PAIR_KEY name. Such keys are logged and skipped, and a numeric string
                // also parses.
                enumkey = (UserData.COMMON_PAIR_KEY)Enum.Parse(typeof (UserData.COMMON_PAIR_KEY), each.key);
            }
            catch
            {
                LogMgr.wf("common key has not found : key = " + each.key);
                continue;
            }
            UserData.COMMON_PAIR_DATA d = new UserData.COMMON_PAIR_DATA();
            d.m_strKey = each.key;
            d.m_strValue = each.value;
            // Each entry replaces any earlier one for the same key and keeps the raw key string
            // with its value.
            Globals.Instance.m_userData.m_dicCommonPairData[enumkey] = d;
        }
    }
    #endregion


    #region 公会
    [RouteAttribute(Packet.PacketTypeS2C.S2C_GUILD_INFO)]
    void S2C_GUILD_INFO(tcgNetwork.S2C_GuildInfo info)
    {
        TCG.PlayerGuildModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
        model.guildId.Value = info.guildId;
        model.guildName.Value = info.guildName;
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_SEARCH_GUILD_INFO)]
    void S2C_SEARCH_GUILD_INFO(tcgNetwork.S2C_SearchGuildInfo info)
    {
        // Search results replace the module's whole guild list in server order.
        List<TCG.GuildInfo> guilds = new List<TCG.GuildInfo>(info.guilds.Count);
        for (int i = 0; i < info.guilds.Count; i++)
        {
            TCG.GuildInfo guildInfo = new TCG.GuildInfo();
            guildInfo.guildId.Value = info.guilds[i].guildId;
            guildInfo.guildName.Value = info.guilds[i].guildName;
            guildInfo.totalLv.Value = info.guilds[i].lv;
            guildInfo.memberCount.Value = info.guilds[i].memberCount;
            guildInfo.lv.Value = info.guilds[i].lv;
            guildInfo.guildIconId.Value = info.guilds[i].guildImage;
            guilds.Add(guildInfo);
        }

        TCG.GuildSearchModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildSearchModule>();
        model.guilds.Value = guilds;
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_WATCH_GUILD_INFO)]
    void S2C_WATCH_GUILD_INFO(tcgNetwork.S2C_WatchGuildInfo info)
    {
        List<TCG.GuildMember> members = new List<TCG.GuildMember>(info.members.Count);
        for (int i = 0; i < info.members.Count; i++)
        {
            TCG.GuildMember member = new TCG.GuildMember();
            member.power.Value = info.members[i].power;
            member.lv.Value = info.members[i].lv;
            member.username.Value = info.members[i].username;
            member.stair.Value = info.members[i].stair <= 0? StairInfo.MIN_LEVEL:info.members[i].stair;
            member.stairScore.Value = info.members[i].stairScore;
            member.star.Value = info.members[i].star;
            member.uid.Value = info.members[i].uid;
            member.icon.Value = info.members[i].icon;
            int lastTime = info.members[i].lastTime;
            // A lastTime of 0 is stored as int.MaxValue. Under the descending sort below, such
            // members rank ahead of every other member of equal power.
            if (lastTime == 0) lastTime = int.MaxValue;
            member.lastTime.Value = lastTime;
            member.guildScore.Value = info.members[i].guildScore;
            members.Add(member);
        }
        // Members are ordered by higher power, then higher lastTime, higher guild score, lower
        // stair, higher stair score and higher level. Example: with equal power and lastTime,
        // guild scores of 50 and 80 put the 80 member first.
        members.Sort((a, b) =>
        {
            if (b.power.Value == a.power.Value)
            {
                if (b.lastTime.Value == a.lastTime.Value)
                {
                    if (b.guildScore.Value == a.guildScore.Value)
                    {
                        if (b.stair.Value == a.stair.Value)
                        {
                            if (b.stairScore.Value == a.stairScore.Value)
                            {
                                return b.lv.Value.CompareTo(a.lv.Value);
                            }
                            return b.stairScore.Value.CompareTo(a.stairScore.Value);
                        }
                        return a.stair.Value.CompareTo(b.stair.Value);
                    }
                    return b.guildScore.Value.CompareTo(a.guildScore.Value);
                }
                return b.lastTime.Value.CompareTo(a.lastTime.Value);
            }
            return b.power.Value.CompareTo(a.power.Value);
        });

        TCG.PlayerGuildModule playerModel = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
        // The player's own guild module is refreshed only when the viewed guild is the player's
        // guild. The detail module always takes the viewed guild, and both receive the same
        // members list.
        if (playerModel.guildId.Value == info.guildId)
        {
            playerModel.guildId.Value = info.guildId;
            playerModel.guildName.Value = info.guildName;
            playerModel.icon.Value = info.icon;
            playerModel.qq.Value = info.qq;
            playerModel.notice.Value = info.notice;
            playerModel.needStair.Value = info.needStair;
            playerModel.members.Value = members;
            playerModel.exp.Value = info.exp;
            playerModel.lv.Value = info.lv;
            playerModel.isRecruitOpen.Value = info.canAutoJoin == 1;
            playerModel.guildIconId.Value = info.guildImage;
        }

        TCG.GuildDetailModule detailModel = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>();
        detailModel.guildId.Value = info.guildId;
        detailModel.guildName.Value = info.guildName;
        detailModel.icon.Value = info.icon;
        detailModel.qq.Value = info.qq;
        detailModel.notice.Value = info.notice;
        detailModel.needStair.Value = info.needStair;
        detailModel.members.Value = members;
        detailModel.exp.Value = info.exp;
        detailModel.lv.Value = info.lv;
        detailModel.isRecruitOpen.Value = info.canAutoJoin == 1? true:false;
        detailModel.guildIconId.Value = info.guildImage;
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO)]
    void S2C_GUILD_INTERACTIVE_INFO(tcgNetwork.S2C_GuildInteractiveInfo info)
    {
        TCG.PlayerGuildModule playerGuild = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();

        List<TCG.GuildInteractiveData> chats = new List<TCG.GuildInteractiveData>(info.info.Count);
        for(int i = 0; i < info.info.Count; i++)
        {
            tcgNetwork.GuildInteractiveInfo interactiveInfo = info.info[i];
            
            TCG.GuildInteractiveData data = new TCG.GuildInteractiveData();
            data.chat.Value = interactiveInfo.chat;
            data.groupCardName.Value = interactiveInfo.groupCardName;
            data.guildInfoIndex.Value = interactiveInfo.guildInfoIndex;
            data.heroId.Value = interactiveInfo.heroId;
            data.rtype.Value = interactiveInfo.rtype;
            data.uid.Value = interactiveInfo.uid;
            data.username.Value = interactiveInfo.username;
            data.oppUid.Value = interactiveInfo.oppUid;
            data.oppUsername.Value = interactiveInfo.oppUsername;
            data.winner.Value = interactiveInfo.winner;
            data.chatTime.Value = interactiveInfo.chatTime;
            data.stair.Value = interactiveInfo.stair <= 0? StairInfo.MIN_LEVEL:interactiveInfo.stair;
            data.stairScore.Value = interactiveInfo.stairScore;
            data.icon.Value = interactiveInfo.icon;
            chats.Add(data);

            // An rtype 3 entry from the player sets selfChallengeStatus to 1.
            if (interactiveInfo.uid == Globals.Instance.m_userData.m_nUserID && interactiveInfo.rtype == 3)
            {
                playerGuild.selfChallengeStatus.Value = 1;
            }
        }

        // Chats are added before the removals below, so a removal in the same packet can find an
        // entry added here.
        playerGuild.AddChatContent(chats.ToArray());   
        
        List<TCG.IDataModule> removeList = new List<TCG.IDataModule>(info.removeList.Count);
        // For each uid to remove, the first rtype 3 entry from that uid is taken out. When the uid
        // is the player's own, the Find predicate also resets selfChallengeStatus to 0 as a side
        // effect.
        foreach (var uid in info.removeList)
        {
            var model = playerGuild.chatList.Value.Find((mdl) =>
            {
                var mdlChat = mdl as TCG.GuildInteractiveData;
                if (mdlChat == null) return false;
                bool isChallenge = mdlChat.rtype.Value == 3;
                bool isSameUid = mdlChat.uid.Value == uid;
                if (isChallenge && isSameUid && uid == Globals.Instance.m_userData.m_nUserID)
                {
                    playerGuild.selfChallengeStatus.Value = 0;
                }
                return isChallenge && isSameUid;
            });
            if (model != null)
            {
                removeList.Add(model);
            }
        }

        if (removeList.Count > 0)
        {
            playerGuild.RemoveChatContent(removeList.ToArray());
        }
	}

    [RouteAttribute(Packet.PacketTypeS2C.S2C_VIEW_GROUP_CARD)]
    void S2C_VIEW_GROUP_CARD(tcgNetwork.S2C_GuildViewGroupCardInfo info)
    {
        TCG.DeckDetailData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
        if (model != null)
        {
            model.Clear();
            for (int i = 0; i < info.cardList.Count; i++)
            {
                int numExisted = 0;
                // The owned count is looked up per card, and a card the player does not own gives
                // 0.
                Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(info.cardList[i].cardId, out numExisted);
                model.AddCard(info.cardList[i].cardId, numExisted, info.cardList[i].num);
            }
            model.equips.Value = info.equips;
            model.groupCardName.Value = info.groupCardName;
            model.heroId.Value = info.heroId;
            model.deckType.Value = 2; //非自己的卡组
        }
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_GUILD_VIEW_APPLY)]
    void S2C_GUILD_VIEW_APPLY(tcgNetwork.S2C_GuildViewApply info)
    {
        List<TCG.GuildApplyInfoData> data = new List<TCG.GuildApplyInfoData>(info.applyList.Count);
        for (int i = 0; i < info.applyList.Count; i++)
        {
            TCG.GuildApplyInfoData applyInfo = new TCG.GuildApplyInfoData();
            applyInfo.lv.Value = info.applyList[i].lv;
            // Stairs of 0 or below are shown as StairInfo.MIN_LEVEL, in the same way as the member
            // list above.
            applyInfo.stair.Value = info.applyList[i].stair <= 0 ? StairInfo.MIN_LEVEL : info.applyList[i].stair;
            applyInfo.stairScore.Value = info.applyList[i].stairScore;
            applyInfo.star.Value = info.applyList[i].star;
            applyInfo.uid.Value = info.applyList[i].uid;
            applyInfo.username.Value = info.applyList[i].username;
            data.Add(applyInfo);
        }

        TCG.PlayerGuildModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
        model.applyList.Value = data;
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO)]
    void S2C_CHANG_SOUL_INFO(tcgNetwork.S2C_ChangeSoulInfo info)
    {
        TCG.PlayerGuildModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();

        List<TCG.ChangeSoulInfoData> removeChanges = new List<TCG.ChangeSoulInfoData>(info.changeSoulList.Count);
        List<TCG.ChangeSoulInfoData> addChanges = new List<TCG.ChangeSoulInfoData>(info.changeSoulList.Count);
        for (int i = 0; i < info.changeSoulList.Count; i++)
        {
            tcgNetwork.ChangeSoulInfo infoItem = info.changeSoulList[i];
            TCG.ChangeSoulInfoData data = new TCG.ChangeSoulInfoData();
            data.fromKind.Value = infoItem.fromKind;
            data.remainCount.Value = infoItem.remainCount;
            data.startTime.Value = infoItem.startTime;            
            data.toKind.Value = infoItem.toKind;
            data.uid.Value = infoItem.uid;
            data.username.Value = infoItem.username;
            data.changeUidList.Value = infoItem.changeUidList;
            data.totalCount.Value = infoItem.totalCount;
            // For the player's own entry, a remainCount of 0 with a startTime different from the
            // stored LAST_GUILD_TRADE_STARTTIME means a newly finished trade. The entry keeps the
            // earlier positive remaining count for display, the startTime is saved so that this
            // runs once per trade, and the end popup queues if totalCount is positive.
            if (infoItem.uid == Globals.Instance.m_userData.m_nUserID)
            {
                string keyStr = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.LAST_GUILD_TRADE_STARTTIME);
                if (infoItem.remainCount == 0)
                {                    
                    if (keyStr != infoItem.startTime.ToString())
                    {
                        if (model.selfTradeRemainCout.Value > 0)
                        {
                            data.remainCount.Value = model.selfTradeRemainCout.Value;
                        }
                        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.LAST_GUILD_TRADE_STARTTIME,infoItem.startTime.ToString());
                        if (data.totalCount.Value > 0)
                        {
                            Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.GUILD_TRADE_END, new object[] { data });                            
                        }                                                
                    }
                }
                // The player's remaining count and start time are always updated, after the check
                // above has read the old count.
                model.selfTradeRemainCout.Value = infoItem.remainCount;
                model.selfTradeStartTime.Value = infoItem.startTime;
            }
            // The split into add and remove uses the packet's remainCount rather than the value
            // kept on the entry above, so a finished trade is removed even when its displayed
            // count was kept.
            if (infoItem.remainCount == 0)
            {
                removeChanges.Add(data);
            }
            else
            {
                addChanges.Add(data);
            }
        }

        if (addChanges.Count > 0)
        {
            model.AddChatContent(addChanges.ToArray());
        }

        if (removeChanges.Count > 0)
        {
            model.RemoveChatContent(removeChanges.ToArray());
        }

    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAIR_SHOP_INFO)]
    void S2C_STAIR_SHOP_INFO(tcgNetwork.S2C_StairShopInfo info)
    {
        Globals.Instance.m_stairshopData.Clear();
        foreach (int data in info.shopIndexList)
        {
            Globals.Instance.m_stairshopData.Add(data);
        }
        Globals.Instance.m_stairResetcount = info.resetCount;
        EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_RANK_STORE);
    }

    #endregion


    #region 卡包商店
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SHOP_CARD_INFO)]
    void S2C_SHOP_CARD_INFO(tcgNetwork.S2C_ShopCardInfo info)
    {
        Globals.Instance.m_havecardbag.Clear();
        Globals.Instance.m_havenewcardbag.Clear();
        // Each id is added to m_havecardbag once. Ids whose static entry has a BagType of 1 are
        // also added to m_havenewcardbag.
        foreach (int i in info.ids)
        {
            TCG.ShopCardInfo tempdata;
            StaticData.ms_shopcardbagDic.TryGetValue(i, out tempdata);
            if (tempdata != null && tempdata.BagType == 1)
            {
                Globals.Instance.m_havenewcardbag.Add(i);
            }
            if (!Globals.Instance.m_havecardbag.Contains(i))
            {
                Globals.Instance.m_havecardbag.Add(i);
            }
        }
        //返回登陆需要的已拥有卡包数量
        if (Globals.Instance.m_userData.m_bIsLoginEnd == true)
        {
            // The buy event fires only after login has ended, while the money refresh below always
            // fires.
            EventManager.SendEvent(GameEvent.EventType.UI_Buy_Card_Bag, "BuyCardBag");
        }
        
        //更新余额
        EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money);
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_SHOP_CARD_REWARD)]
    void S2C_SHOP_CARD_REWARD(tcgNetwork.S2C_RewardInfo info)
    {
        Globals.Instance.m_cardbagreward.Clear();
        // Each reward is stored as a three-item list of rewardId, rewardNum and split, in that
        // order.
        foreach (tcgNetwork.DrawReward i in info.rewards)
        {
            List<int> temp = new List<int>();
            temp.Add(i.rewardId);
            temp.Add(i.rewardNum);
            temp.Add(i.split);
            Globals.Instance.m_cardbagreward.Add(temp);
        }
        EventManager.SendEvent(GameEvent.EventType.UI_Get_Reward_Bag);
    }
    #endregion

    #region 排行榜
    [RouteAttribute(Packet.PacketTypeS2C.S2C_RANK_INFO)]
    void S2C_RANK_INFO(tcgNetwork.S2C_RankInfo info)
    {
        Globals.Instance.m_RankMgr.Process(info);
    }
    #endregion
    #region 签到
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SIGN_INFO)]
    void S2C_SIGN_INFO(tcgNetwork.S2C_SignInfo info)
    {
        Globals.Instance.m_AdvanceRewardMgr.Process(info);
    }
    #endregion
    #region 等级奖励
    [RouteAttribute(Packet.PacketTypeS2C.S2C_LV_REWARD_INFO)]
    void S2C_LV_REWARD_INFO(tcgNetwork.S2C_LvRewardInfo info)
    {
        Globals.Instance.m_AdvanceRewardMgr.ProcessLevelReward(info);

        Globals.Instance.m_SevenBagMgr.ProcessLevelReward(info);
    }
    #endregion
    #region 月卡
    [RouteAttribute(Packet.PacketTypeS2C.S2C_MONTH_INFO)]
    void S2C_MONTH_INFO(tcgNetwork.S2C_MonthInfo info)
    {
        Globals.Instance.m_AdvanceRewardMgr.ProcessFirstTopUp(info);
    }
    #endregion
    #region 充值返利
    [RouteAttribute(Packet.PacketTypeS2C.S2C_DEPOSIT_INFO)]
    void S2C_DEPOSIT_INFO(tcgNetwork.S2C_DepositInfo info)
    {
        Singleton<PurchaseMgr>.Instance.Process(info);

    }
    #endregion

    #region 充值 AppStore
    [RouteAttribute(Packet.PacketTypeS2C.S2C_APPSTORE_PURCHASE)]
    void S2C_APPSTORE_PURCHASE(tcgNetwork.S2C_AppstoreDeposit info)
    {
    }
    #endregion

    #region 申请信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_APPLY_INFO)]
    void S2C_APPLY_INFO(tcgNetwork.S2C_BlankInfo info)
    {
        TCG.RedPointModule redPoint = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
        // Nothing happens until the red point list exists. Then the guild quick-bar red point is
        // raised and a bare rtype 5 entry is added to the guild chat.
        if (redPoint.redPointList != null)
        {
            TCG.RedPointData data = new TCG.RedPointData(TCG.RedPointData.Type.QuickBar_Guild, 0, 1);
            redPoint.UpdateRedPointData(data);

            TCG.PlayerGuildModule playerGuild = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
            List<TCG.GuildInteractiveData> chats = new List<TCG.GuildInteractiveData>();
            TCG.GuildInteractiveData chatApply = new TCG.GuildInteractiveData();
            chatApply.rtype.Value = 5; //申请被批准信息
            chats.Add(chatApply);
            playerGuild.AddChatContent(chats.ToArray());   
        }
    }
    #endregion

    #region 查看推荐卡组
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SHOW_CARD_INFO)]
    void S2C_SHOW_CARD_INFO(tcgNetwork.S2C_ShowCardInfo info)
    {
        TCG.RecommendDeckModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>();
        if (model != null)
        {
            List<TCG.ServerRecommendDeckData> list = new List<TCG.ServerRecommendDeckData>();
            for (int i = 0; i < info.showCardList.Count; i++)
            {
                TCG.ServerRecommendDeckData data = new TCG.ServerRecommendDeckData();
                data.jobId.Value = info.showCardList[i].jobId;
                data.playerName.Value = info.showCardList[i].playerName;
                data.showCardIndex.Value = info.showCardList[i].showCardIndex;
                data.showCardName.Value = info.showCardList[i].showCardName;
                // A stair below 0 becomes MIN_LEVEL while 0 stays 0, and any positive stair score
                // then forces the stair to 0. Example: stair -1 with score 0 gives MIN_LEVEL, and
                // stair 5 with score 300 gives 0.
                data.stair.Value = info.showCardList[i].stair < 0? StairInfo.MIN_LEVEL : info.showCardList[i].stair;
                data.stairScore.Value = info.showCardList[i].stairScore;
                if (data.stairScore.Value > 0)
                {
                    data.stair.Value = 0;
                }
                data.collectionCount.Value = info.showCardList[i].collectionTime;
                data.equips.Value = info.showCardList[i].equipList;
                list.Add(data);
            }
            model.serverRecommendList.Value = list;
        }
    }
    #endregion

    #region 查看收藏的卡组
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SHOW_CARD_COLLECTION_INFO)]
    void S2C_SHOW_CARD_COLLECTION_INFO(tcgNetwork.S2C_ShowCardCollectionInfo info)
    {
        TCG.RecommendDeckModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>();
        if (model != null)
        {
            List<TCG.ServerRecommendDeckData> list = new List<TCG.ServerRecommendDeckData>();
            for (int i = 0; i < info.CollectionList.Count; i++)
            {
                TCG.ServerRecommendDeckData data = new TCG.ServerRecommendDeckData();
                data.jobId.Value = info.CollectionList[i].jobId;
                data.playerName.Value = info.CollectionList[i].playerName;
                data.showCardIndex.Value = info.CollectionList[i].showCardIndex;
                data.showCardName.Value = info.CollectionList[i].showCardName;
                // Collected decks follow the same stair rule as the recommended list above.
                data.stair.Value = info.CollectionList[i].stair < 0 ? StairInfo.MIN_LEVEL : info.CollectionList[i].stair;
                data.stairScore.Value = info.CollectionList[i].stairScore;
                if (data.stairScore.Value > 0)
                {
                    data.stair.Value = 0;
                }
                data.collectionCount.Value = info.CollectionList[i].collectionTime;
                data.equips.Value = info.CollectionList[i].equipList;
                list.Add(data);
            }
            model.userCollectionList.Value = list;
        }
    }
    #endregion

    #region 查看卡组详细信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SHOW_CARD_DETAIL_INFO)]
    void S2C_SHOW_CARD_DETAIL_INFO(tcgNetwork.S2C_ShowCardDetailInfo info)
    {
        TCG.DeckDetailData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
        if (model != null)
        {
            // The unbound flag is read before model.Clear(), so the deck type as it stood before
            // clearing decides how cards are added.
            bool tempUnboundDeck = model.deckType.Value == 3 ? true : false;
            model.Clear();
            for (int i = 0; i < info.groupCardInfo.cardList.Count; i++)
            {
                int numExisted = 0;
                Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(info.groupCardInfo.cardList[i].cardId, out numExisted);
                if (tempUnboundDeck)
                {
                    // For an unbound deck the card is added with true in place of an owned count.
                    model.AddCard(info.groupCardInfo.cardList[i].cardId, true, info.groupCardInfo.cardList[i].num); //默认值，解绑卡组时不起作用
                }
                else
                {
                    model.AddCard(info.groupCardInfo.cardList[i].cardId, numExisted, info.groupCardInfo.cardList[i].num);
                }
            }
            model.deckIndex.Value = info.groupCardInfo.cardIndex;
            model.equips.Value = info.groupCardInfo.equipList;
            model.groupCardName.Value = info.groupCardInfo.name;
            model.heroId.Value = info.groupCardInfo.jobId;
            model.deckType.Value = 0; //推荐卡组
        }
    }
    #endregion
    #region vip
    [RouteAttribute(Packet.PacketTypeS2C.S2C_VIP_INFO)]
    void S2C_VIP_INFO(tcgNetwork.S2C_VipInfo info)
    {
        Globals.Instance.m_vipMgr.Process(info);
    }
    #endregion
    #region cardbagcount
    [RouteAttribute(Packet.PacketTypeS2C.S2C_DAY_COUNT_INFO)]
    void S2C_DAY_COUNT_INFO(tcgNetwork.S2C_DayCountInfo info)
    {
        // Before login ends, the favor and quest refresh counts are reset to 0, so types missing
        // from this packet read as 0.
        if (Globals.Instance.m_userData.m_bIsLoginEnd == false)
        {
            Globals.Instance.m_favorInfo.RefreshCount = 0;
            Globals.Instance.m_questInfo.RefreshCount = 0;
        }

        if (info.dayCountList != null)
        {
            for (int index = 0; index < info.dayCountList.Count; index++)
            {
                tcgNetwork.DayCount info2 = info.dayCountList[index];
                if (info2 == null)
                    continue;

                // Types 100 through 200 carry card-bag purchase counts keyed by the type minus
                // 100, and type 100 gives 0 and is skipped. Example: type 103 stores the count for
                // pack 3.
                if (info2.rtype >= 100 && info2.rtype <= 200)
                {
                    int packId = info2.rtype - 100;
                    if (packId <= 0)
                        continue;

                    Globals.Instance.m_ShopMgr.cardBagCurBuyCount[packId] = info2.num;
                }
                else
                {
                    // Among the other types, 2 sets the favor refresh count and 3 the quest
                    // refresh count. Everything else, including 1, is ignored.
                    switch (info2.rtype)
                    {
                        // 抽卡
                        case 1:
                            break;
                        // 赠送好感度
                        case 2:
                            Globals.Instance.m_favorInfo.RefreshCount = info2.num;
                            break;
                            // 日常成就
                        case 3:
                            Globals.Instance.m_questInfo.RefreshCount = info2.num;
                            break;

                        default:
                            break;
                    }
                }
            }
        }
    }
    #endregion

    // 限时活动
    [RouteAttribute(Packet.PacketTypeS2C.S2C_LIMIT_SHOP_INFO)]
    private void S2C_LIMIT_SHOP_INFO(tcgNetwork.S2C_LimitShopInfo info)
    {
        Globals.Instance.m_ActivityMgr.mActivityClasses.UpdateLimitShopInfo(info);
        Globals.Instance.m_ActivityMgr.RefreshRedPointInPVPMenu();
    }
    // 活动
    [RouteAttribute(Packet.PacketTypeS2C.S2C_ACTIVITY_INFO)]
    private void S2C_ACTIVITY_INFO(tcgNetwork.S2C_ActivityInfo info)
    {
        // A bInit of 1 clears the activity data first. Each listed activity is then added, and the
        // PVP menu red point is refreshed.
        if ((info.bInit == 1))
        {
            Globals.Instance.m_ActivityMgr.mActivityClasses.ClearData();
        }
        info.activityList.ForEach(activity => {
            Globals.Instance.m_ActivityMgr.mActivityClasses.AddRawActivity(activity);
        });
        Globals.Instance.m_ActivityMgr.RefreshRedPointInPVPMenu();
    }

    [RouteAttribute(Packet.PacketTypeS2C.S2C_PLAYER_VAR)]
    private void S2C_PLAYER_VAR(tcgNetwork.S2C_Vars info)
    {
        foreach(var each in info.vars)
        {
            // Each variable updates the activity value stored under its id.
            Globals.Instance.m_ActivityMgr.mActivityClasses.UpdateActivityValueByID(each.id, each.value);
        }
    }

    #region 新版战队宝箱
    // 新版战队宝箱
    [RouteAttribute(Packet.PacketTypeS2C.S2C_NEW_CHEST_INFO)]
    private void S2C_NEW_CHEST_INFO(tcgNetwork.S2C_NewChestInfo info)
    {
        TCG.TreasureChestData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>();
        model.normalChestStartTime.Value = info.normalChestStartTime;
        model.winChestStartTime.Value = info.winChestStartTime;
        model.winCount.Value = info.winCount;
    }

    // 新版战队宝箱领取的卡
    [RouteAttribute(Packet.PacketTypeS2C.S2C_NEW_CHEST_REWARD_INFO)]
    private void S2C_NEW_CHEST_REWARD_INFO(tcgNetwork.S2C_DrawCardInfo info)
    {
        TCG.TreasureChestData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>();
        if (model != null)
        {
            // An empty reward list leaves the earlier rewards in place and shows no popup.
            // Otherwise the list is replaced and the card bag popup is queued.
            if (info.rewards.Count > 0)
            {
                model.rewardList.Value = new List<tcgNetwork.DrawReward>();
                for (int i = 0; i < info.rewards.Count; i++)
                {
                    tcgNetwork.DrawReward sendata = info.rewards[i];
                    model.rewardList.Value.Add(sendata);
                }
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_PVP });
            }
        }
    }
    #endregion

    #region 章节奖励的宝箱
    [RouteAttribute(Packet.PacketTypeS2C.S2C_CHAPTER_DAY_REWARD_INFO)]
    private void S2C_CHAPTER_DAY_REWARD_INFO(tcgNetwork.S2C_DrawCardInfo info)
    {
        ModuleGIMainMenu.Instance.m_pveData.rewardContent = info.rewards;
    }
    #endregion

    // 第一次充值奖励
    [RouteAttribute(Packet.PacketTypeS2C.S2C_FIRST_DEPOSIT)]
    private void S2C_FIRST_DEPOSIT(tcgNetwork.S2C_FirstDepositInfo info)
    {
    }

    #region 赛季宝箱
    // 赛季宝箱领取的卡
    [RouteAttribute(Packet.PacketTypeS2C.S2C_NEW_SEASON_CHEST_REWARD_INFO)]
    private void S2C_NEW_SEASON_CHEST_REWARD_INFO(tcgNetwork.S2C_DrawCardInfo info)
    {
        // Passed on to NetSender.OnRespond with the server type first and the packet second.
        Singleton<NetSender>.Instance.OnRespond(new object[] {Packet.PacketTypeS2C.S2C_NEW_SEASON_CHEST_REWARD_INFO,info});
    }
    #endregion

    #region 剧情的票
    [RouteAttribute(Packet.PacketTypeS2C.S2C_STAGE_TICKET_INFO)]
    private void S2C_STAGE_TICKET_INFO(tcgNetwork.S2C_StageTicketInfo info)
    {
        // On a bInit of 1, the packet's own list becomes ShopChapterList and the owned ticket list
        // is emptied. The loop then finds each entry in that same list, so nothing is appended.
        // Otherwise each ticket replaces the entry with the same ticketId or is appended.
        if (info.bInit==1)
        {
            ModuleGIMainMenu.Instance.m_pveData.ShopChapterList = info.stageTicketInfo;
            Globals.Instance.m_ShopMgr.OwnedStagePackage.Clear();
        }
        for (int index = 0; index < info.stageTicketInfo.Count; index++)
        {
            tcgNetwork.StageTicketInfo index1 = ModuleGIMainMenu.Instance.m_pveData.ShopChapterList.Find(delegate(tcgNetwork.StageTicketInfo ticketInfo)
            {
                return ticketInfo.ticketId == info.stageTicketInfo[index].ticketId;
            });
            if (index1 == null)
            {
                ModuleGIMainMenu.Instance.m_pveData.ShopChapterList.Add(info.stageTicketInfo[index]);
            }
            else
            {
                int existedIndex = ModuleGIMainMenu.Instance.m_pveData.ShopChapterList.IndexOf(index1);
                ModuleGIMainMenu.Instance.m_pveData.ShopChapterList[existedIndex] = info.stageTicketInfo[index];
            }
            // Each ticket id is added to OwnedStagePackage once.
            bool have = Globals.Instance.m_ShopMgr.OwnedStagePackage.Exists(delegate(int id)
            {
                return id == info.stageTicketInfo[index].ticketId;
            });
            if (!have)
            {
                Globals.Instance.m_ShopMgr.OwnedStagePackage.Add(info.stageTicketInfo[index].ticketId);
            }

            tcgNetwork.StageTicketInfo temp = info.stageTicketInfo[index];

            // For each ticket, the finished stage index and the stage reward list are set, the
            // reward list to the packet's stageList.
            if (!ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(temp.ticketId))
            {
                ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.Add(temp.ticketId, temp.stageIndex);
            }
            ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[temp.ticketId] = temp.stageIndex;

            if (!ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketStageRewardList.ContainsKey(temp.ticketId))
            {
                ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketStageRewardList.Add(temp.ticketId, new List<int>());
            }
            ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketStageRewardList[temp.ticketId] = temp.stageList;
        }

    }
    #endregion

    #region 公会boss信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_GUILD_PVE_INFO)]
    void S2C_GUILD_PVE_INFO(tcgNetwork.S2C_GuildPveBossInfo info)
    {
        LogMgr.Log("info.bossId = " + info.bossId);
        TCG.GuildBossInfoModule model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildBossInfoModule>();
        model.bossId.Value = info.bossId;
        model.bossHp.Value = info.bossHp;
        model.bossCount.Value = info.bossCount;
    }
    #endregion

    #region 限时宝箱信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_LIMIT_CHEST_INFO)]
    private void S2C_LIMIT_CHEST_INFO(tcgNetwork.S2C_LimitChestInfo info)
    {
        Globals.Instance.SetLimitChestInfo(info.limitChest, info.chestEndTime);
    }
    #endregion

    #region 七日充值信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SEVEN_DEPOSIT_INFO)]
    private void S2C_SEVEN_DEPOSIT_INFO(tcgNetwork.S2C_SevenDepositInfo info)
    {
        Globals.Instance.m_AdvanceRewardMgr.ProcessSevenDeposit(info);
        // The popup queues whenever the progress reads as fulfilled after processing, so every
        // such packet can queue it again.
        if (Globals.Instance.m_AdvanceRewardMgr.IsSevenRechargeProgressFullfilled())
        {
            Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.SEVEN_RECHARGE);
        }
    }
    #endregion

    #region 商品同步信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_SYNC_GOODS)]
    private void S2C_SYNC_GOODS(tcgNetwork.S2C_SyncGoods info)
    {
        // The flag picks the reward flow, and flags 0, 4, 5 and any unknown flag do nothing.
        switch (info.flag)
        {
            //商店购买
            case 0:
                break;
            //任务
            case 1:
                // Flag 1 stores the packet and adds ShowQuestReward to Globals.questDelegate.
                Globals.Instance.questInfo = info;
                Globals.Instance.questDelegate += ShowQuestReward;
                break;
            //PVE宝箱
            case 2:
                // Flags 2 and 3 both turn the goods into DrawReward entries, replace the chest
                // reward list and queue the card bag popup with FROM_PVP. Nothing happens when
                // there are no goods.
                TCG.TreasureChestData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>();
                if (model != null)
                {
                    if (info.goods.Count > 0)
                    {
                        model.rewardList.Value = new List<tcgNetwork.DrawReward>();
                        for (int i = 0; i < info.goods.Count; i++)
                        {
                            tcgNetwork.DrawReward sendata = new tcgNetwork.DrawReward();
                            sendata.rewardId = info.goods[i].id;
                            sendata.rewardNum = info.goods[i].num;
                            model.rewardList.Value.Add(sendata);
                        }
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_PVP });
                    }
                }
                break;
            //PVP宝箱
            case 3:
                TCG.TreasureChestData model2 = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>();
                if (model2 != null)
                {
                    if (info.goods.Count > 0)
                    {                        
                        model2.rewardList.Value = new List<tcgNetwork.DrawReward>();
                        for (int i = 0; i < info.goods.Count; i++)
                        {
                            tcgNetwork.DrawReward sendata = new tcgNetwork.DrawReward();
                            sendata.rewardId = info.goods[i].id;
                            sendata.rewardNum = info.goods[i].num;
                            model2.rewardList.Value.Add(sendata);
                        }
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_PVP });
                    }
                }
                break;
            //成就
            case 4:
                break;
            //每日充值
            case 5:
                break;
            //兑换码
            case 6:
                // Flag 6 hands the goods to the exchange reward UI through the event.
                List<RewardObjectData> dataList = new List<RewardObjectData>();
                for (int i = 0; i < info.goods.Count; i++)
                {
                    RewardObjectData objData = new RewardObjectData(info.goods[i].id,
                        info.goods[i].num);
                    dataList.Add(objData);
                }
                EventManager.SendEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD, dataList);
                break;
            //赛季大礼包
            case 7:
                List<RewardObjectData> listData = new List<RewardObjectData>();
                for (int i = 0; i < info.goods.Count; i++)
                {
                    RewardObjectData objData = new RewardObjectData(info.goods[i].id,
                        info.goods[i].num);
                    listData.Add(objData);
                }

                // Flag 7 opens the exchange reward template directly under /UI Root and passes it
                // the rewards.
                GameObject objTemplate = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/TemplateExChangeReward");
                if (objTemplate != null)
                {
                    Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), objTemplate);
                    TemplateExchangeRewardItems scriptTg = objTemplate.GetComponent<TemplateExchangeRewardItems>();
                    scriptTg.SetRewardInfo(listData);
                }
                break;
            default:
                break;
        }
        return;
    }
    private void ShowQuestReward(tcgNetwork.S2C_SyncGoods info)
    {

        List<QuestInfo.IRewardList> temp = new List<QuestInfo.IRewardList>();

        for(int i=0;i<info.goods.Count;i++)

        {
            QuestInfo.RewardList myReward = new QuestInfo.RewardList();

            myReward.RewardID = info.goods[i].id;
            myReward.RewardNum = info.goods[i].num;
            temp.Add(myReward);
        }
    }
    
    #region 充值信息
    [RouteAttribute(Packet.PacketTypeS2C.S2C_ALREADY_BUY)]
    private void S2C_ALREADY_BUY(tcgNetwork.S2C_AlreadyBuyDeposit info)
    {
        // The purchased deposit list is stored, and each deposit's rebacknum value from static
        // deposit info is added to the owned card bags if it is not already there.
        Globals.Instance.m_ShopMgr.buyedDepositList = info.DepositList;
        for (int i = 0; i < info.DepositList.Count; i++)
        {
            int iDepositId = info.DepositList[i];
            int iReward = StaticData.ms_depositInfos[iDepositId].rebacknum.Value;

            if (!Globals.Instance.m_havecardbag.Contains(iReward))
            {
                Globals.Instance.m_havecardbag.Add(iReward);
            }
        }

        LayoutShopUI objShopUI = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
        // The shop refresh fires only when the shop UI exists and is active.
        if(objShopUI != null && objShopUI.gameObject.activeSelf)
        {
            EventManager.SendEvent(GameEvent.EventType.REFRESH_SHOP_LIST);
        }
    }
    #endregion
#endregion
}
