/*
 * Carries one received datagram, byte for byte, to the handlers of an operation's ReceiveEvent.
 */
using System;

namespace IPconfigTool
{
    public class PacketArg : EventArgs
    {
        public byte[] Buffer
        {
            get;
        }

        public PacketArg(byte[] buffer)
        {
            Buffer = buffer;
        }
    }
}
