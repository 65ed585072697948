/*
 * Asks one encrypted module, found by its MAC address, to replace its encryption key, and confirms
 * the change from the reply. DoSetKeyOperation builds the request, sends it through the base
 * class's operation thread and waits on an AutoResetEvent that the finish handler sets. The
 * receive handler checks the reply and records KeyChanged and ErrorReason, which the caller reads
 * once the wait returns. Encryptor, CurrentKey and NewKey must all be set before the call; if any
 * of them is null, the try block throws and the result is false.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace IPconfigTool
{
    public sealed class SetKeyOperation : BaseOperation
    {
        /// <summary>
        /// Set to 4, the length of the command words such as KEYC that begin each request and
        /// reply.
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

        public byte[] CurrentKey
        {
            get;
            set;
        }

        public byte[] NewKey
        {
            get;
            set;
        }

        string MacAddress
        {
            get;
            set;
        }

        bool KeyChanged
        {
            get;
            set;
        }

        public string ErrorReason
        {
            get;
            private set;
        }

        AutoResetEvent aevent
        {
            get;
        } = new AutoResetEvent(false);

        /// <summary>
        /// The MAC is copied once here so that replies can be matched against it.
        /// </summary>
        public SetKeyOperation(BaseNonDBNetworkInfo nonDBNetworkInfo) : base(nonDBNetworkInfo, nonDBNetworkInfo.Buffer)
        {
            MacAddress = NetworkInfo.MacAddress;
        }

        public bool DoSetKeyOperation()
        {
            try
            {
                //build the message
                using (MemoryStream ms = new MemoryStream())
                {
                    // Request layout: the 4 ASCII bytes of KEYC, then the MAC bytes, then the
                    // current and new keys encrypted together, then a 2-byte CRC.
                    ms.WriteBuffer(Encoding.ASCII.GetBytes(NonDBNetworkInfo_Consts.Commands.KEYC));

                    byte[] macBytes = PacketHelper.MacToBytes(MacAddress);
                    ms.WriteBuffer(macBytes);

                    byte[] msgBytes = CurrentKey.Concat(NewKey).ToArray<byte>();
                    byte[] encryptedMessageBytes = Encryptor.Encrypt(msgBytes);
                    ms.WriteBuffer(encryptedMessageBytes);
                    
                    // The CRC covers every byte written so far, so it must be appended last.
                    // BitConverter writes it in the machine's byte order.
                    byte[] btsForCRC = ms.ToArray();
                    ushort crc = Encryptor.GetCRC(btsForCRC, 0, btsForCRC.Length);
                    ms.WriteBuffer(BitConverter.GetBytes(crc));

                    // This replaces the buffer that was handed to the base constructor.
                    SendBuffer = ms.ToArray();
                }

                ReceiveEvent += SetKeyReceiveEventHandler;

                FinishEvent += SetKeyFinishEventHandler;

                RunOperationThread();

                // Blocks until the finish handler sets the event. KeyChanged stays false if no
                // valid reply arrived.
                aevent.WaitOne();

                return KeyChanged;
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

        void SetKeyReceiveEventHandler(object source, PacketArg arg)
        {
            try
            {
                if (arg == null)
                {
                    return;
                }

                int KEYC_COMMAND_SIZE = NonDBNetworkInfo_Consts.Commands.KEYC.Length;

                int MAC_SIZE = 6;

                int TOTAL_KEY_SIZE = 32;

                // KEYR and NACK are as long as KEYC, so the same length reads the command word of
                // any reply.
                string command = Encoding.ASCII.GetString(arg.Buffer, 0, KEYC_COMMAND_SIZE);

                if (command != NonDBNetworkInfo_Consts.Commands.KEYR)
                {
                    ErrorReason = "Uknown response command";

                    if (command == NonDBNetworkInfo_Consts.Commands.NACK)
                    {
                        // Byte 4 holds the reason code. A value outside eNackReason, such as 7,
                        // comes out as the text "7".
                        ErrorReason = ((eNackReason)arg.Buffer[4]).ToString();
                    }

                    return;
                }

                // The reply mirrors the request: the command at bytes 0-3, the MAC at bytes 4-9,
                // then 32 encrypted key bytes at 10-41.
                string responseMac = PacketHelper.BytesToMac(arg.Buffer.Skip(KEYC_COMMAND_SIZE).Take(MAC_SIZE).ToArray<byte>());

                if (responseMac != MacAddress)
                {
                    ErrorReason = "Uknown MAC address";

                    return;
                }

                byte[] decrypted = Encryptor.Decrypt(arg.Buffer.Skip(KEYC_COMMAND_SIZE + MAC_SIZE).Take(TOTAL_KEY_SIZE).ToArray<byte>());

                // Succeeds only when the decrypted bytes the device sends back equal exactly the
                // requested new key.
                KeyChanged = decrypted.SequenceEqual(NewKey);

                ErrorReason = KeyChanged ? string.Empty : "Unknown encryption";
            }
            catch (Exception)
            { }
        }

        void SetKeyFinishEventHandler(object sender, EventArgs e)
        {
            try
            {
                aevent.Set();

                ReceiveEvent -= SetKeyReceiveEventHandler;

                FinishEvent -= SetKeyFinishEventHandler;
            }
            catch (Exception)
            { }
        }
    }
}
