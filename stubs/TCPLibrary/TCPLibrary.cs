// Stand-in for TCPLibrary (an outside TCP client/server library, not served): the client side that
// FlyMark calls. BaseClientSocket connects over System.Net.Sockets and raises Connected (with null when
// the connection fails), MessageReceived and DisConnected from its receiving thread; messages travel as
// a 4-byte type, a 4-byte length and the content (little-endian).
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using TCPLibrary.Abstracts;
using TCPLibrary.DefaultImplements;

namespace TCPLibrary.Abstracts
{
    /// <summary>
    /// Connect closes any earlier socket and starts a background thread. That thread connects,
    /// raises Connected, then reads framed messages until the stream ends or an IO or disposal
    /// error stops it, and finally raises DisConnected with the same proxy. Sends from any thread
    /// are serialized by a lock on the stream. Close closes the current TcpClient, which ends the
    /// reading loop.
    /// </summary>
    public abstract class ZMessage
    {
        public abstract byte[] RawData { get; }
    }

    public abstract class ZProxySocket
    {
        public abstract string RemoteIP { get; }
        public abstract int RemotePort { get; }
        public abstract void SendMessage(ZMessage message);
        public abstract void Close();
    }
}

namespace TCPLibrary
{
    public delegate void ConnectedEventHandler(ZProxySocket proxySocket);
    public delegate void DisConnectedEventHandler(ZProxySocket proxySocket);
    public delegate void MessageReceivedEventHandler(ZProxySocket proxySocket, ZMessage message);
}

namespace TCPLibrary.DefaultImplements
{
    public class BaseMessage : ZMessage
    {
        public BaseMessage(int msgType, byte[] msgContent)
        {
            MsgType = msgType;
            MsgContent = msgContent ?? new byte[0];
        }

        public int MsgType { get; }
        public byte[] MsgContent { get; }

        public override byte[] RawData
        {
            get
            {
                byte[] data = new byte[8 + MsgContent.Length];
                BitConverter.GetBytes(MsgType).CopyTo(data, 0);
                BitConverter.GetBytes(MsgContent.Length).CopyTo(data, 4);
                MsgContent.CopyTo(data, 8);
                return data;
            }
        }
    }

    public class BaseProxySocket : ZProxySocket
    {
        private readonly TcpClient tcp;
        private readonly NetworkStream stream;

        public BaseProxySocket(TcpClient tcpClient, string ip, int port)
        {
            tcp = tcpClient;
            stream = tcpClient.GetStream();
            RemoteIP = ip;
            RemotePort = port;
        }

        public override string RemoteIP { get; }
        public override int RemotePort { get; }

        public override void SendMessage(ZMessage message)
        {
            byte[] data = message.RawData;
            lock (stream)
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>Reads one message; null when the other side has closed.</summary>
        internal BaseMessage Receive()
        {
            byte[] head = ReadExactly(8);
            if (head == null)
                return null;
            byte[] content = ReadExactly(BitConverter.ToInt32(head, 4));
            return content == null ? null : new BaseMessage(BitConverter.ToInt32(head, 0), content);
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        public override void Close()
        {
            tcp.Close();
        }
    }

    public class BaseClientSocket
    {
        private BaseProxySocket proxy;

        public event ConnectedEventHandler Connected;
        public event DisConnectedEventHandler DisConnected;
        public event MessageReceivedEventHandler MessageReceived;

        public void Connect(string ip, int port)
        {
            Close();
            Thread thread = new Thread(() => Run(ip, port)) { IsBackground = true };
            thread.Start();
        }

        private void Run(string ip, int port)
        {
            BaseProxySocket current;
            try
            {
                TcpClient tcp = new TcpClient();
                tcp.Connect(ip, port);
                current = proxy = new BaseProxySocket(tcp, ip, port);
            }
            catch (SocketException)
            {
                Connected?.Invoke(null);
                return;
            }
            Connected?.Invoke(current);
            try
            {
                BaseMessage message;
                while ((message = current.Receive()) != null)
                    MessageReceived?.Invoke(current, message);
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            DisConnected?.Invoke(current);
        }

        public void Close()
        {
            proxy?.Close();
            proxy = null;
        }
    }
}
