// The stand-in game server: the battle TCP port. It accepts and keeps the connection and reads the
// client's framing; the battle requests (C2S_START_GAME and on) are not served yet.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GameServer
{
    public class BattleServer
    {
        readonly TcpListener m_listener;

        public BattleServer(int port)
        {
            m_listener = new TcpListener(IPAddress.Parse(Program.HOST), port);
        }

        public void Start()
        {
            m_listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await m_listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(new PacketConnection(client)));
                }
            });
        }

        static void Serve(PacketConnection conn)
        {
            string name = conn.Name;
            Program.Log("battle: " + name + " connected");
            try
            {
                int type, counter;
                byte[] payload;
                while (conn.Read(out type, out counter, out payload))
                    Program.Log("battle: request " + type + " not served by this stand-in yet");
            }
            catch (Exception e)
            {
                Program.Log("battle: " + name + " " + e.GetType().Name + ": " + e.Message);
            }
            Program.Log("battle: " + name + " closed");
            conn.Dispose();
        }
    }
}
