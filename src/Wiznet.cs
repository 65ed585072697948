/*
 * Holds the entry points that discover modules, push a configuration to one and reset its key.
 * SearchNetworks runs one blocking SearchOperation per module kind in turn and merges the results.
 * ConfigureNetwork wraps ApplyOperation and reports the outcome as a string, and ResetNetworkKey
 * drives SetKeyOperation. Every WIZ750SR entry has InactivityTimerFromSWSettings forced to 60
 * before it is returned or applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IPconfigTool
{
    public static class Wiznet
    {
        public static BaseNonDBNetworkInfo[] SearchNetworks(eAcNetType nettype = eAcNetType.All)
        {
            var res = new List<BaseNonDBNetworkInfo>();
            var networks = new List<BaseNonDBNetworkInfo>();

            networks.Add(new NonDBNetworkInfo());

            // The base kind is searched for every nettype. The WIZ750SR kind is added only for All
            // and AC, so AC825 or DigiTool search the base kind alone.
            if (nettype == eAcNetType.All || nettype == eAcNetType.AC)
            {
                networks.Add(new NonDBNetworkWIZ750SRInfo());
            }

            foreach (var net in networks)
            {
                // A failure for one kind is swallowed so the other kind is still searched. A kind
                // with no replies adds nothing to the result.
                try
                {
                    var srchOper = new SearchOperation(net);

                    var found = srchOper.DoSearchOperation();

                    if (found != null && found.Any())
                    {
                        foreach (var cur in found.OfType<NonDBNetworkWIZ750SRInfo>())
                        {
                            cur.InactivityTimerFromSWSettings = NonDBNetworkWIZ750SRInfo.DEFAULT_INACTIVITY_TIMER;
                        }

                        res.AddRange(found);
                    }
                }
                catch (Exception)
                {
                }
            }

            return res.ToArray();
        }

        public static string ConfigureNetwork(BaseNonDBNetworkInfo entity)
        {
            try
            {
                if (entity is NonDBNetworkWIZ750SRInfo)
                {
                    ((NonDBNetworkWIZ750SRInfo)entity).InactivityTimerFromSWSettings = NonDBNetworkWIZ750SRInfo.DEFAULT_INACTIVITY_TIMER;
                }

                // Only the default branch exists, so every command goes through ApplyOperation.
                switch (entity.Command)
                {
                    default:
                        var cfg = new ApplyOperation(entity);
                        if (entity.IsEncrypted)
                        {
                            cfg.Encryptor = new UdpProtocolEncryptor();
                        }

                        // Callers get "true", the operation's error reason, an exception message,
                        // or "false" when the operation failed without giving a reason.
                        if (cfg.DoApplyOperation())
                        {
                            return "true";
                        }
                        else if (!string.IsNullOrWhiteSpace(cfg.ErrorReason))
                        {
                            return cfg.ErrorReason;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return "false";
        }

        public static bool ResetNetworkKey(BaseNonDBNetworkInfo info)
        {
            if (info == null)
            {
                return false;
            }

            if (!info.IsEncrypted)
            {
                return false;
            }

            var setKeyOperation = new SetKeyOperation(info);
            var encryptor = new UdpProtocolEncryptor();

            // The module is asked to move from the encryptor's Key to its DefaultKey. A false
            // result also covers any exception inside DoSetKeyOperation.
            setKeyOperation.Encryptor = encryptor;
            setKeyOperation.CurrentKey = encryptor.Key;
            setKeyOperation.NewKey = encryptor.DefaultKey;

            return setKeyOperation.DoSetKeyOperation();
        }
    }
}
