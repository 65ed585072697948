/*
 * Writes new settings to one module, found by its MAC address, and confirms them from the reply.
 * Built like SetKeyOperation: DoApplyOperation builds the request, sends it through the base
 * class's operation thread and waits on an AutoResetEvent that the finish handler sets. A WIZ750SR
 * module gets the text that its ApplyBuffer makes; a binary module gets its bytes under the
 * command SETT, and when an Encryptor is set, the settings after the MAC go encrypted and a CRC
 * follows, in the layout of KEYC.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace IPconfigTool
{
    public sealed class ApplyOperation : BaseOperation
    {
        /// <summary>
        /// Set to 4, the length of the command words, so that a NACK reply is seen too.
        /// </summary>
        protected override int MinSupportedBufferSize
        {
            get
            {
                return 4;
            }
        }

        public IUdpProtocolEncryptor Encryptor
        {
            get;
            set;
        }

        public string ErrorReason
        {
            get;
            private set;
        }

        string MacAddress
        {
            get;
        }

        bool Applied
        {
            get;
            set;
        }

        AutoResetEvent aevent
        {
            get;
        } = new AutoResetEvent(false);

        public ApplyOperation(BaseNonDBNetworkInfo entity) : base(entity, entity.Buffer)
        {
            MacAddress = NetworkInfo.MacAddress;
        }

        public bool DoApplyOperation()
        {
            try
            {
                SendBuffer = BuildRequest();

                ReceiveEvent += ApplyReceiveEventHandler;

                FinishEvent += ApplyFinishEventHandler;

                RunOperationThread();

                aevent.WaitOne();

                return Applied;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                aevent.Set();

                aevent.Close();
            }
        }

        byte[] BuildRequest()
        {
            if (NetworkInfo is NonDBNetworkWIZ750SRInfo wiz)
            {
                return wiz.ApplyBuffer(wiz.IpAddress, wiz.Port, wiz.GatewayAddress, wiz.SubnetMask, wiz.SerialSpeed, MacAddress);
            }

            byte[] request = (byte[])NetworkInfo.Buffer.Clone();
            byte[] command = Encoding.ASCII.GetBytes(NonDBNetworkInfo_Consts.Commands.SETT);
            Array.Copy(command, request, command.Length);

            if (Encryptor == null)
            {
                return request;
            }

            // The command and the MAC stay plain, the settings from offset 10 on are encrypted,
            // and the CRC of all that comes last.
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteBuffer(request.Take(10));
                ms.WriteBuffer(Encryptor.Encrypt(request.Skip(10).ToArray()));

                byte[] btsForCRC = ms.ToArray();
                ms.WriteBuffer(BitConverter.GetBytes(Encryptor.GetCRC(btsForCRC, 0, btsForCRC.Length)));

                return ms.ToArray();
            }
        }

        void ApplyReceiveEventHandler(object source, PacketArg arg)
        {
            try
            {
                if (NetworkInfo is NonDBNetworkWIZ750SRInfo)
                {
                    // A WIZ750SR module answers with its settings text, which names its MAC.
                    Applied = new NonDBNetworkWIZ750SRInfo(arg.Buffer).MacAddress == MacAddress;

                    return;
                }

                string command = Encoding.ASCII.GetString(arg.Buffer, 0, 4);

                if (command == NonDBNetworkInfo_Consts.Commands.SETC)
                {
                    Applied = PacketHelper.BytesToMac(arg.Buffer.Skip(4).Take(6).ToArray()) == MacAddress;
                }
                else if (command == NonDBNetworkInfo_Consts.Commands.NACK)
                {
                    ErrorReason = ((eNackReason)arg.Buffer[4]).ToString();
                }
            }
            catch (Exception)
            { }
        }

        void ApplyFinishEventHandler(object sender, EventArgs e)
        {
            try
            {
                aevent.Set();

                ReceiveEvent -= ApplyReceiveEventHandler;

                FinishEvent -= ApplyFinishEventHandler;
            }
            catch (Exception)
            { }
        }
    }
}
