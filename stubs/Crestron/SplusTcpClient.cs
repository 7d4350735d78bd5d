// Stand-in for the SIMPL+ runtime of a Crestron control processor (not rebuilt here): the TCP client socket,
// with a real TCP client underneath. Each change of status raises OnSocketStatus and arrived data
// OnSocketReceive, handled in turn with the module's other handlers.
using System.Net.Sockets;
using System.Text;

namespace Crestron.Logos.SplusObjects
{
    public class SplusTcpClient
    {
        readonly SplusObject owner;
        TcpClient client;
        public readonly List<SocketHandlerWrapper> OnSocketStatus = new(), OnSocketReceive = new();

        public SplusTcpClient(int bufferSize, SplusObject owner)
        {
            this.owner = owner;
            SocketRxBuf = new CrestronString(bufferSize, true);
        }

        public CrestronString SocketRxBuf { get; }

        // 1 connecting, 2 connected, 3 connection failed, 4 broken by the other end, 5 disconnected here.
        public short SocketStatus { get; private set; }

        void Change(TcpClient from, short status, bool ends)
        {
            lock (this)
            {
                if (client != from) return;
                if (ends)
                {
                    client = null;
                    from.Dispose();
                }
                if (SocketStatus == status) return;
                SocketStatus = status;
            }
            owner.Post(() => InputChangeHandlerWrapper.Run(OnSocketStatus, new SocketEventInfo()));
        }

        internal int Connect(string address, int port)
        {
            var connecting = new TcpClient();
            lock (this)
            {
                if (client != null) return -1;
                client = connecting;
            }
            Change(connecting, 1, false);
            new Thread(() => Receive(connecting, address, port)) { IsBackground = true }.Start();
            return 0;
        }

        void Receive(TcpClient from, string address, int port)
        {
            try { from.Connect(address, port); }
            catch (Exception) { Change(from, 3, true); return; }
            Change(from, 2, false);
            var data = new byte[1024];
            try
            {
                for (int count; (count = from.GetStream().Read(data)) > 0;)
                {
                    SocketRxBuf.Append(Encoding.Latin1.GetString(data, 0, count));
                    owner.Post(() => InputChangeHandlerWrapper.Run(OnSocketReceive, new SocketEventInfo()));
                }
            }
            catch (Exception) { }   // closed here: Disconnect has set the status already
            Change(from, 4, true);
        }

        internal int Disconnect()
        {
            TcpClient current;
            lock (this) current = client;
            if (current == null) return -1;
            Change(current, 5, true);
            return 0;
        }

        internal int Send(string data)
        {
            TcpClient current;
            lock (this) current = client;
            if (current is not { Connected: true }) return -1;
            current.GetStream().Write(Encoding.Latin1.GetBytes(data));
            return data.Length;
        }
    }
}
