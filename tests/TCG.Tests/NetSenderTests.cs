/*
 * Runs the client's network layer against a loopback socket instead of a live connection. Each
 * test gets the shared PacketManager, connects it to a TcpListener on a free port, and then steps
 * the client's connect, send and receive iterators by hand with MoveNext instead of running them
 * as Unity coroutines. Requests are read off the accepted socket and decoded with the same message
 * classes the client encodes them with. Replies are written as raw frames. NetManager and Globals
 * are process-wide singletons, so every test ends with Disconnect, and the collection attribute
 * keeps these tests from running in parallel with the other client-state tests.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using tcgNetwork;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // Requests go out through NetSender, NetManager and the client's PacketManager to a
    // local socket that plays the game server; its replies come back through the same receive loop
    // and NetManager's routing.
    [Collection("Client state")]
    public class NetSenderTests
    {
        // The PacketManager that NetManager.Initialize made (routes are registered only once).
        static PacketManager Packets()
        {
            // Globals is created on first use as a component on a new GameObject, with the in-game
            // status; the last test switches it to the login status for a while and restores it.
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            }
            // routerMap is private and read by reflection. Its count shows whether Initialize has
            // already run in this process, whichever test ran first.
            var routes = (IDictionary)typeof(NetManager).GetField("routerMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
            if (routes.Count == 0)
            {
                NetManager.Instance.Initialize();
            }
            // m_PacketManager is private too. The tests must drive this same instance, because
            // NetSender queues its requests through NetManager, which owns it.
            return (PacketManager)typeof(NetManager).GetField("m_PacketManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
        }

        // Connects the client's game socket to a fresh listener, as NetManager.BeginConnect does.
        static Socket ConnectServer(PacketManager packets)
        {
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint for the client.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The accept is already pending when the client connects, and its Result is
                // collected once the connect iterator has finished.
                var accept = listener.AcceptSocketAsync();
                IEnumerator connect = packets.StartConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                // StartConnect is an iterator written for a coroutine. It is stepped until it
                // ends, with a 1 ms pause between steps.
                while (connect.MoveNext())
                    Thread.Sleep(1);
                // NetManager's own connect path is bypassed, so its state is set directly to the
                // connected value that its send and route code sees.
                NetManager.Instance.m_state = NetManager.ConnectionState.ConnectedToGS;
                Socket server = accept.Result;
                // With a 5 second timeout, a request that never comes makes Receive throw and fail
                // the test instead of hanging the run.
                server.ReceiveTimeout = 5000;
                return server;
            }
            finally
            {
                // Stopping the listener in finally closes only the listening socket; the accepted
                // socket returned above stays open for the test.
                listener.Stop();
            }
        }

        /// <summary>
        /// Receive may return fewer bytes than asked, so the loop keeps reading until count bytes
        /// have arrived. A return of 0 means the peer closed, and the assert fails rather than
        /// looping forever.
        /// </summary>
        static byte[] Read(Socket server, int count)
        {
            var buf = new byte[count];
            for (int got = 0; got < count;)
            {
                int n = server.Receive(buf, got, count - got, SocketFlags.None);
                Assert.True(n > 0, "connection closed");
                got += n;
            }
            return buf;
        }

        // Requests as the server reads them: 2-byte little-endian size, then code, serial, flags
        // and body. Requests queued by earlier tests are passed over.
        static (int code, byte flags, byte[] body) ReadRequest(Socket server, Packet.PacketTypeC2S code)
        {
            while (true)
            {
                byte[] head = Read(server, 2);
                // The two size bytes are low then high: 0x0A, 0x00 means 10 more bytes. Those hold
                // the code at 0, the serial at 1, the flags at 2 and a 7-byte body.
                byte[] rest = Read(server, head[0] | head[1] << 8);
                // A frame with another code is still read in full before being dropped, so the
                // next read starts on a frame boundary.
                if (rest[0] == (byte)code)
                    return (rest[0], rest[2], rest.Skip(3).ToArray());
            }
        }

        [Fact]
        public void RequestIsEncodedAsTheServerReadsIt()
        {
            PacketManager packets = Packets();
            using (Socket server = ConnectServer(packets))
            {
                // Action 2, mail index -1, uid 42, a title, a content and no callback. The
                // negative index checks that signed values survive encoding.
                NetSender.Instance.C2S_MAIL_INFO(2, -1, 42, "hello", "see you", null);
                // One step of the send iterator writes out the queued request. ReadRequest then
                // blocks until it arrives or the receive timeout fires.
                packets.StartSend().MoveNext();

                var request = ReadRequest(server, Packet.PacketTypeC2S.C2S_MAIL_INFO);
                // A plain request carries no flags.
                Assert.Equal(0, request.flags);
                var mail = new C2S_MailInfo(request.body);
                Assert.Equal(2, mail.action);
                Assert.Equal(-1, mail.mailIndex);
                Assert.Equal(42, mail.uid);
                Assert.Equal("hello", mail.title);
                Assert.Equal("see you", mail.content);
                NetManager.Instance.Disconnect();
            }
        }

        [Fact]
        public void ServerConfirmIsRoutedToTheRequestsCallback()
        {
            PacketManager packets = Packets();
            using (Socket server = ConnectServer(packets))
            {
                // int.MinValue marks that the callback has not run yet, so a real result of 0 can
                // be told apart from no call at all.
                int result = int.MinValue;
                NetSender.Instance.C2S_SET_PLAYER_ICON(7, err => result = err);
                packets.StartSend().MoveNext();
                var request = ReadRequest(server, Packet.PacketTypeC2S.C2S_SET_ICON);
                // The icon request's body holds a single id field, which is decoded here with
                // S2C_CommonIdInfo.
                Assert.Equal(7, new S2C_CommonIdInfo(request.body).id);

                // msgHead carries the icon request's code, so the confirm can be matched to it.
                // Code 0 is the result the callback should be handed.
                byte[] body = new S2C_ConfirmInfo { msgHead = request.code, code = 0 }.Serialize();
                // The size counts code, serial and flags plus the body. A 4-byte body gives 7,
                // sent as 0x07, 0x00, followed by the code and zero serial and flags.
                int size = body.Length + 3;
                server.Send(new byte[] { (byte)size, (byte)(size >> 8), (byte)Packet.PacketTypeS2C.S2C_CONFIRM, 0, 0 }.Concat(body).ToArray());

                // NetManager's own OnPacketRoute handles the packet, so the callback can only fire
                // through normal routing.
                IEnumerator receive = packets.StartReceive(NetManager.Instance.OnPacketRoute);
                DateTime deadline = DateTime.Now.AddSeconds(5);
                while (result == int.MinValue && DateTime.Now < deadline)
                {
                    receive.MoveNext();
                    Thread.Sleep(1);
                }
                Assert.Equal(0, result);
                NetManager.Instance.Disconnect();
            }
        }

        [Fact]
        public void PacketWithAnEmptyBodyIsParsedWithoutWaitingForMore()
        {
            PacketManager packets = Packets();
            using (Socket server = ConnectServer(packets))
            {
                Packet got = null;
                // A size of 3 covers just code, serial and flags, with no body bytes. The frame is
                // complete, and the parser must not wait for more data.
                server.Send(new byte[] { 3, 0, (byte)Packet.PacketTypeS2C.S2C_APPLY_INFO, 0, 0 });
                IEnumerator receive = packets.StartReceive(p => got = p);
                DateTime deadline = DateTime.Now.AddSeconds(5);
                while (got == null && DateTime.Now < deadline)
                {
                    receive.MoveNext();
                    Thread.Sleep(1);
                }
                Assert.NotNull(got);
                Assert.Equal((int)Packet.PacketTypeS2C.S2C_APPLY_INFO, got.m_type);
                // A frame with no body is turned into an S2C_BlankInfo.
                Assert.IsType<S2C_BlankInfo>(got.m_object);
                NetManager.Instance.Disconnect();
            }
        }

        [Fact]
        public void RequestMadeWhileNotConnectedWaitsForTheConnection()
        {
            PacketManager packets = Packets();
            // Globals is shared, so its status is saved here and put back in finally even when an
            // assert fails.
            var status = Globals.Instance.m_gameStatus;
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
            try
            {
                // The connection is closed first, so the request below is made with nothing to
                // send it on.
                NetManager.Instance.Disconnect();
                NetSender.Instance.C2S_SET_COMMON_PAIR("LAST_STAGE", "3");
                NetManager.Instance.Update();
                // Under the login status, Update leaves the connection alone; the request stays
                // queued.
                Assert.Equal(NetManager.ConnectionState.NotConnect, NetManager.Instance.m_state);

                using (Socket server = ConnectServer(packets))
                {
                    // Nothing has arrived yet, so the queued request was not written during the
                    // connect itself.
                    Assert.Equal(0, server.Available);
                    // This Update, now connected, is what sends the waiting request.
                    NetManager.Instance.Update();

                    var request = ReadRequest(server, Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR);
                    var pair = new KeyVal(request.body);
                    Assert.Equal("LAST_STAGE", pair.key);
                    Assert.Equal("3", pair.value);
                    NetManager.Instance.Disconnect();
                }
            }
            finally
            {
                Globals.Instance.m_gameStatus = status;
            }
        }
    }
}
