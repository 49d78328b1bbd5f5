using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using tcgNetwork;
using Xunit;

namespace TCG.Tests
{
    // The tcgNetwork messages and their wire runtime.
    public class NetworkMessageTests
    {
        /// <summary>
        /// Built fresh on each call, so the serialized bytes and __Size measure identical content;
        /// it covers a negative uid and a friend with no lv.
        /// </summary>
        static S2C_FriendInfo FriendList()
        {
            var info = new S2C_FriendInfo { bInit = 1 };
            info.friends_Add(new Friend { uid = 42, username = "Alice", lv = 12 });
            info.friends_Add(new Friend { uid = -5, username = "Bob" });
            info.removeList_Add(300);
            return info;
        }

        [Fact]
        public void RepeatedFieldsRoundTrip()
        {
            byte[] data = FriendList().Serialize();

            var back = new S2C_FriendInfo(data);

            Assert.Equal(1, back.bInit);
            Assert.Equal(2, back.friends.Count);
            Assert.Equal("Alice", back.friends[0].username);
            Assert.Equal(12, back.friends[0].lv);
            Assert.Equal(-5, back.friends[1].uid);
            Assert.Equal(new[] { 300 }, back.removeList);
            Assert.Equal(data.Length, FriendList().__Size);
        }

        [Fact]
        public void TruncatedMessageFailsInsteadOfReadingGarbage()
        {
            byte[] data = FriendList().Serialize();
            // Drops the last three bytes while the length passed below stays the full size, so the
            // reader runs out of bytes partway through a field.
            byte[] cut = new byte[data.Length - 3];
            System.Array.Copy(data, cut, cut.Length);

            var info = new S2C_FriendInfo();
            Assert.Throws<EndOfStreamException>(() => info.Deserialize(new BinaryReader(new MemoryStream(cut)), data.Length));
        }

        [Fact]
        public void UnknownFieldsAreSkipped()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            new S2C_LoginChar { uid = 7, username = "Alice" }.Serialize(bw);
            // A field key is (number << 3) | wire type; fields 20 and 21 are unknown to
            // S2C_LoginChar, one length-delimited and one a negative varint.
            Serializer.WriteVarints(bw, (20 << 3) | (int)PBTYPE.TYPE_LENGSTR);
            Serializer.WriteString(bw, "from a newer server");
            Serializer.WriteVarints(bw, (21 << 3) | (int)PBTYPE.TYPE_VARINT);
            Serializer.WriteVarints(bw, -1);
            // A second message is appended after the unknown fields; parsing must skip them and
            // still pick up lv, merging it with uid and username.
            new S2C_LoginChar { lv = 3 }.Serialize(bw);

            var info = new S2C_LoginChar(ms.ToArray());

            Assert.Equal(7, info.uid);
            Assert.Equal("Alice", info.username);
            Assert.Equal(3, info.lv);
        }

        /// <summary>
        /// Advances a coroutine up to `times` steps, sleeping 2 ms between steps so socket work can
        /// progress; it stops early if the coroutine finishes.
        /// </summary>
        static void Step(IEnumerator routine, int times)
        {
            for (int i = 0; i < times && routine.MoveNext(); ++i)
                System.Threading.Thread.Sleep(2);
        }

        // The game and the battle link each get the first part of a frame, then its rest: each
        // frame is read whole from its own link.
        [Fact]
        public void FramesOfTheTwoLinksArrivingInPartsAreReadApart()
        {
            // Port 0 lets the system choose a free port, which is then read back from
            // LocalEndpoint.
            var game = new TcpListener(IPAddress.Loopback, 0);
            var battle = new TcpListener(IPAddress.Loopback, 0);
            game.Start();
            battle.Start();
            var manager = new PacketManager();
            Step(manager.StartConnect("127.0.0.1", ((IPEndPoint)game.LocalEndpoint).Port), 1000);
            Step(manager.StartConnectBattleSer("127.0.0.1", ((IPEndPoint)battle.LocalEndpoint).Port), 1000);
            // The connect coroutines were stepped first; AcceptSocket blocks until a connection is
            // pending.
            Socket[] servers = { game.AcceptSocket(), battle.AcceptSocket() };
            var names = new List<string>();
            IEnumerator receive = manager.StartReceive(p => names.Add(((S2C_LoginChar)p.m_object).username));

            byte[][] frames = new[] { "Alice", "Bob" }.Select(name =>
            {
                byte[] payload = new S2C_LoginChar { username = name }.Serialize();
                // A five-byte header precedes the payload; its first byte is the payload length
                // plus three, so a single byte limits the payload to 252 bytes.
                return new byte[] { (byte)(payload.Length + 3), 0, (byte)Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, 0, 0 }.Concat(payload).ToArray();
            }).ToArray();
            for (int i = 0; i < 2; ++i)
                servers[i].Send(frames[i], 0, 6, SocketFlags.None);
            Step(receive, 20);
            for (int i = 0; i < 2; ++i)
                servers[i].Send(frames[i], 6, frames[i].Length - 6, SocketFlags.None);
            Step(receive, 20);

            // Sorted because the two links can deliver their frames in either order.
            Assert.Equal(new[] { "Alice", "Bob" }, names.OrderBy(name => name));
            foreach (Socket server in servers)
                server.Close();
            game.Stop();
            battle.Stop();
        }
    }
}
