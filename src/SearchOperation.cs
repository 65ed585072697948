/*
 * Sends a discovery request for one kind of network module and collects every reply into a list.
 * DoSearchOperation hooks the receive and finish events, starts the base class's operation thread
 * and blocks on an AutoResetEvent until the finish handler signals it. Replies are parsed in the
 * receive handler and stored by MAC address, and the calling thread reads them only after the wait
 * returns. The event is closed at the end, so each instance serves one search only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace IPconfigTool
{
    public class SearchOperation : BaseOperation
    {
        /// <summary>
        /// Keyed by MAC address, so a module that answers twice keeps only its last reply.
        /// </summary>
        Dictionary<string, BaseNonDBNetworkInfo> _nonDBResult { get; } = new Dictionary<string, BaseNonDBNetworkInfo>();

        AutoResetEvent aevent { get; } = new AutoResetEvent(false);

        /// <summary>
        /// The discovery bytes come from the network info's FIND_STRING and are handed to the base
        /// constructor as the packet to send.
        /// </summary>
        public SearchOperation(BaseNonDBNetworkInfo net) : base(net, net.FIND_STRING())
        {
        }

        public List<BaseNonDBNetworkInfo> DoSearchOperation()
        {
            try
            {
                // The handlers are attached before the thread starts so that no early reply or
                // finish is missed.
                ReceiveEvent += SearchReceiveEventHandler;

                FinishEvent += SearchFinishEventHandler;

                RunOperationThread();

                aevent.WaitOne();

                return _nonDBResult.Values.ToList();
            }
            catch (Exception)
            { }
            finally
            {
                aevent.Set();

                aevent.Close();
            }

            // Reached only after a caught exception, so callers get null here rather than an empty
            // list.
            return null;
        }

        void SearchReceiveEventHandler(object source, PacketArg arg)
        {
            try
            {
                if (arg != null)
                {
                    // Each reply is parsed as the same type as the network info the search was
                    // built with. Replies for any other type are ignored, and a reply that fails
                    // to parse is dropped by the catch.
                    if (NetworkInfo is NonDBNetworkInfo)
                    {
                        NonDBNetworkInfo nonDBNetworkInfo = new NonDBNetworkInfo(arg.Buffer);
                        _nonDBResult[nonDBNetworkInfo.MacAddress] = nonDBNetworkInfo;
                    }
                    else if (NetworkInfo is NonDBNetworkWIZ750SRInfo)
                    {
                        var nonDBNetworkWIZ750SRInfo = new NonDBNetworkWIZ750SRInfo(arg.Buffer);
                        _nonDBResult[nonDBNetworkWIZ750SRInfo.MacAddress] = nonDBNetworkWIZ750SRInfo;
                    }
                }
            }
            catch (Exception)
            { }
        }

        void SearchFinishEventHandler(object source, EventArgs e)
        {
            try
            {
                aevent.Set();

                ReceiveEvent -= SearchReceiveEventHandler;

                FinishEvent -= SearchFinishEventHandler;
            }
            catch
            { }
        }
    }
}
