/*
 * A stand-in for real modules, which can't be had here. It plays the binary modules on UDP port
 * 1460 and the WIZ750SR modules on port 50001 of 127.0.0.1, replies to the sender's address, and
 * computes every reply from the modules' state, which the set and key requests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IPconfigTool;

namespace ModuleSimulator
{
    /// <summary>
    /// A binary module: its search reply in the layout of NonDBNetworkInfo, and the key that an
    /// IMAX module decrypts KEYC requests against.
    /// </summary>
    public class BinaryModule
    {
        public byte[] Record { get; set; }

        public byte[] Key { get; set; }
    }

    /// <summary>
    /// A WIZ750SR module: its settings by two-letter code, the MAC under MC.
    /// </summary>
    public class Wiz750srModule
    {
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>();
    }

    public sealed class Simulator : IDisposable
    {
        const string CRLF = "\r\n";

        readonly UdpClient binaryClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1460));

        readonly UdpClient wizClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 50001));

        readonly UdpProtocolEncryptor encryptor = new UdpProtocolEncryptor();

        public List<BinaryModule> BinaryModules { get; } = new List<BinaryModule>();

        public List<Wiz750srModule> WizModules { get; } = new List<Wiz750srModule>();

        /// <summary>
        /// Reads one module a line: "WIZ750SR" and its records joined by '|', or a binary
        /// module's command followed by the hex of the rest of its reply. An IMAX module starts
        /// with the EncryptionKey setting's key. Lines starting with '#' are comments.
        /// </summary>
        public void Load(string path)
        {
            foreach (string line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] parts = line.Split(new[] { ' ' }, 2);
                if (parts[0] == "WIZ750SR")
                {
                    Wiz750srModule wiz = new Wiz750srModule();
                    foreach (string record in parts[1].Split('|'))
                    {
                        wiz.Fields[record.Substring(0, 2)] = record.Substring(2);
                    }
                    WizModules.Add(wiz);
                    continue;
                }

                string hex = parts[1].Replace(" ", "");
                byte[] rest = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                BinaryModules.Add(new BinaryModule
                {
                    Record = Encoding.ASCII.GetBytes(parts[0]).Concat(rest).ToArray(),
                    Key = parts[0] == NonDBNetworkInfo_Consts.Commands.IMAX ? encryptor.Key : null
                });
            }
        }

        public void Start()
        {
            Listen(binaryClient, AnswerBinary);
            Listen(wizClient, AnswerWiz);
        }

        void Listen(UdpClient client, Func<byte[], IEnumerable<byte[]>> answer)
        {
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint sender = null;
                        byte[] request = client.Receive(ref sender);
                        lock (this)
                        {
                            foreach (byte[] reply in answer(request).ToList())
                            {
                                client.Send(reply, reply.Length, sender);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The client was closed by Dispose.
                }
            }) { IsBackground = true }.Start();
        }

        IEnumerable<byte[]> AnswerBinary(byte[] request)
        {
            string command = Encoding.ASCII.GetString(request, 0, Math.Min(4, request.Length));
            if (command == "FIND")
            {
                return BinaryModules.Select(m => (byte[])m.Record.Clone());
            }
            if (command != NonDBNetworkInfo_Consts.Commands.SETT && command != NonDBNetworkInfo_Consts.Commands.KEYC)
            {
                return new[] { Nack(eNackReason.Command) };
            }
            if (request.Length < 10)
            {
                return new[] { Nack(eNackReason.Data) };
            }

            byte[] mac = request.Skip(4).Take(6).ToArray();
            BinaryModule module = BinaryModules.FirstOrDefault(m => m.Record.Skip(4).Take(6).SequenceEqual(mac));
            if (module == null)
            {
                // Another module's request.
                return new byte[0][];
            }

            return new[] { command == NonDBNetworkInfo_Consts.Commands.SETT ? Set(module, request) : SetKey(module, request) };
        }

        /// <summary>
        /// Stores the settings from offset 4 on (the MAC first), and answers SETC with them. An
        /// IMAX module takes them only encrypted with the default key and followed by their CRC.
        /// </summary>
        byte[] Set(BinaryModule module, byte[] request)
        {
            byte[] settings = request.Skip(4).ToArray();
            if (Encoding.ASCII.GetString(module.Record, 0, 4) == NonDBNetworkInfo_Consts.Commands.IMAX)
            {
                // An encrypted request is the command, the MAC, whole AES blocks and the CRC.
                if ((request.Length - 12) % 16 != 0)
                {
                    return Nack(eNackReason.Key);
                }
                if (!CrcMatches(request))
                {
                    return Nack(eNackReason.CRC);
                }
                settings = request.Skip(4).Take(6).Concat(encryptor.Decrypt(request.Skip(10).Take(request.Length - 12).ToArray())).ToArray();
            }
            if (settings.Length < module.Record.Length - 4)
            {
                return Nack(eNackReason.Data);
            }

            Array.Copy(settings, 0, module.Record, 4, module.Record.Length - 4);
            return Encoding.ASCII.GetBytes(NonDBNetworkInfo_Consts.Commands.SETC).Concat(module.Record.Skip(4)).ToArray();
        }

        /// <summary>
        /// KEYC carries the current and the new key, encrypted with the default key; the module
        /// takes the new one when the current one is its own, and answers KEYR with it encrypted.
        /// </summary>
        byte[] SetKey(BinaryModule module, byte[] request)
        {
            if (request.Length < 10 + 64 + 2)
            {
                return Nack(eNackReason.Data);
            }
            if (!CrcMatches(request))
            {
                return Nack(eNackReason.CRC);
            }

            byte[] keys = encryptor.Decrypt(request.Skip(10).Take(64).ToArray());
            if (module.Key == null || !keys.Take(32).SequenceEqual(module.Key))
            {
                return Nack(eNackReason.Key);
            }

            module.Key = keys.Skip(32).ToArray();
            return Encoding.ASCII.GetBytes(NonDBNetworkInfo_Consts.Commands.KEYR).Concat(module.Record.Skip(4).Take(6)).Concat(encryptor.Encrypt(module.Key)).ToArray();
        }

        /// <summary>
        /// "MA" and six 0xFF bytes ask every module; "MA" and a module's MAC set that module's
        /// records that carry a value. Either way each module answers with the records asked for
        /// without a value.
        /// </summary>
        IEnumerable<byte[]> AnswerWiz(byte[] request)
        {
            if (request.Length < 10 || Encoding.ASCII.GetString(request, 0, 2) != NonDBNetworkInfo_Consts.Commands.MA)
            {
                yield break;
            }

            byte[] mac = request.Skip(2).Take(6).ToArray();
            bool search = mac.All(b => b == 0xFF);
            string[] records = Encoding.ASCII.GetString(request, 10, request.Length - 10).Split(new[] { CRLF }, StringSplitOptions.RemoveEmptyEntries);

            foreach (Wiz750srModule module in WizModules)
            {
                byte[] moduleMac = PacketHelper.MacToBytes(module.Fields["MC"]);
                if (!search && !moduleMac.SequenceEqual(mac))
                {
                    continue;
                }

                StringBuilder reply = new StringBuilder("PW " + CRLF);
                foreach (string record in records.Where(r => r.Length >= 2))
                {
                    string code = record.Substring(0, 2);
                    if (record.Length > 2)
                    {
                        if (!search)
                        {
                            module.Fields[code] = record.Substring(2);
                        }
                        continue;
                    }
                    module.Fields.TryGetValue(code, out string value);
                    reply.Append(code + value + CRLF);
                }

                yield return Encoding.ASCII.GetBytes("MA").Concat(moduleMac).Concat(Encoding.ASCII.GetBytes(CRLF + reply)).ToArray();
            }
        }

        bool CrcMatches(byte[] request)
        {
            return BitConverter.ToUInt16(request, request.Length - 2) == encryptor.GetCRC(request, 0, request.Length - 2);
        }

        static byte[] Nack(eNackReason reason)
        {
            return Encoding.ASCII.GetBytes(NonDBNetworkInfo_Consts.Commands.NACK).Concat(new[] { (byte)reason }).ToArray();
        }

        public void Dispose()
        {
            binaryClient.Close();
            wizClient.Close();
        }
    }
}
