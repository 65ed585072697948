/*
 * One UDP exchange with the modules. RunOperationThread sends SendBuffer on a background thread
 * to the BroadcastAddress setting, at the port of the module kind that NetworkInfo is, then hands
 * every reply of at least MinSupportedBufferSize bytes to ReceiveEvent until none has come for
 * two seconds. FinishEvent is raised on every path, errors included, since the callers block until
 * it comes.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IPconfigTool
{
    public abstract class BaseOperation
    {
        /// <summary>
        /// The binary modules answer on this local port.
        /// </summary>
        const int LOCAL_PORT = 5001;

        const int MODULE_PORT = 1460;

        const int WIZ750SR_PORT = 50001;

        const int RECEIVE_TIMEOUT = 2000;

        public BaseNonDBNetworkInfo NetworkInfo
        {
            get;
        }

        public byte[] SendBuffer
        {
            get;
            protected set;
        }

        /// <summary>
        /// The length of the binary layout; shorter replies are not handed on.
        /// </summary>
        protected virtual int MinSupportedBufferSize
        {
            get
            {
                return 49;
            }
        }

        public event EventHandler<PacketArg> ReceiveEvent;

        public event EventHandler FinishEvent;

        protected BaseOperation(BaseNonDBNetworkInfo networkInfo, byte[] sendBuffer)
        {
            NetworkInfo = networkInfo;
            SendBuffer = sendBuffer;
        }

        protected void RunOperationThread()
        {
            new Thread(RunOperation) { IsBackground = true }.Start();
        }

        void RunOperation()
        {
            try
            {
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.EnableBroadcast = true;
                    socket.ReceiveTimeout = RECEIVE_TIMEOUT;
                    socket.Bind(new IPEndPoint(IPAddress.Any, LOCAL_PORT));

                    int port = NetworkInfo is NonDBNetworkWIZ750SRInfo ? WIZ750SR_PORT : MODULE_PORT;
                    socket.SendTo(SendBuffer, new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["BroadcastAddress"]), port));

                    byte[] buffer = new byte[NonDBNetworkInfo_Consts.BUFFER_SIZE];
                    while (true)
                    {
                        EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                        // Throws once no datagram has come within the timeout, which ends the loop.
                        int received = socket.ReceiveFrom(buffer, ref sender);
                        if (received >= MinSupportedBufferSize)
                        {
                            byte[] packet = new byte[received];
                            Array.Copy(buffer, packet, received);
                            ReceiveEvent?.Invoke(this, new PacketArg(packet));
                        }
                    }
                }
            }
            catch (Exception)
            { }
            finally
            {
                FinishEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
