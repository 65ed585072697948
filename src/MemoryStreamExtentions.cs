/*
 * Appends a whole byte sequence to a memory stream. The sequence is turned into an array first, so
 * any IEnumerable<byte> can be written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IPconfigTool
{
    internal static class MemoryStreamExtentions
    {
        public static void WriteBuffer(this MemoryStream ms, IEnumerable<byte> buffer)
        {
            ms.Write(buffer.ToArray(), 0, buffer.Count());
        }
    }
}
