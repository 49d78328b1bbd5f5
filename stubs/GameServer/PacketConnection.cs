// The stand-in game server: one client socket in the client's own framing (PacketManager).
// Client to server: [u16 LE size = payload+3][u8 C2S type][u8 counter][u8 flags][payload].
// Server to client: [u16 LE size = payload+3][u8 S2C type][u8 request type][u8 flags][payload];
// flags 0: the payload is plain protobuf (0x01 would mean passed through ms_r, 0x02 zlib).
using System;
using System.IO;
using System.Net.Sockets;
using tcgNetwork;

namespace GameServer
{
    public class PacketConnection : IDisposable
    {
        readonly TcpClient m_client;
        readonly NetworkStream m_stream;
        readonly object m_sendLock = new object();

        public PacketConnection(TcpClient client)
        {
            m_client = client;
            m_client.NoDelay = true;
            m_stream = client.GetStream();
        }

        public string Name { get { return m_client.Client.RemoteEndPoint.ToString(); } }

        // The next request: its C2S type, counter and payload; false once the client has gone.
        public bool Read(out int type, out int counter, out byte[] payload)
        {
            type = counter = 0;
            payload = null;
            byte[] head = new byte[2];
            if (!ReadFull(head))
                return false;
            int size = head[0] | head[1] << 8;
            byte[] rest = new byte[size];
            if (!ReadFull(rest))
                return false;
            if (size < 3)
                return Read(out type, out counter, out payload);
            type = rest[0];
            counter = rest[1];
            if ((rest[2] & 0x03) != 0)
                throw new InvalidDataException("flags " + rest[2] + " not served");
            payload = new byte[size - 3];
            Array.Copy(rest, 3, payload, 0, payload.Length);
            return true;
        }

        public void Send(int s2cType, int requestType, IProto message)
        {
            byte[] payload = message == null ? new byte[0] : message.Serialize();
            int size = payload.Length + 3;
            if (size > 0xFFFF)
                throw new InvalidDataException("message too long for a u16 size");
            byte[] buf = new byte[size + 2];
            buf[0] = (byte)(size & 0xFF);
            buf[1] = (byte)(size >> 8);
            buf[2] = (byte)s2cType;
            buf[3] = (byte)requestType;
            buf[4] = 0;
            Array.Copy(payload, 0, buf, 5, payload.Length);
            lock (m_sendLock)
                m_stream.Write(buf, 0, buf.Length);
        }

        bool ReadFull(byte[] buf)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = m_stream.Read(buf, got, buf.Length - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }

        // Closes with a reset, which the client's receive sees as a socket error.
        public void Reset()
        {
            Socket socket = m_client.Client;
            try
            {
                if (socket != null)
                    socket.LingerState = new LingerOption(true, 0);
            }
            catch (ObjectDisposedException) { }
            m_client.Close();
        }

        public void Dispose()
        {
            m_client.Close();
        }
    }
}
