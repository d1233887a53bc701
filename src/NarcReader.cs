using System;
using System.IO;

namespace PPTE
{
    /// <summary>
    /// Reads and replaces the entries of a NARC archive. Every call works on the file on disk, so
    /// what it writes is in the file when it returns.
    /// </summary>
    public class NarcReader
    {
        // Archive path.
        private string path;

        public NarcReader(string path)
        {
            this.path = path;
        }

        // Number of entries, from the allocation table (BTAF).
        public int EntryCount
        {
            get
            {
                byte[] narc = File.ReadAllBytes(path);
                return BitConverter.ToUInt16(narc, Table(narc) - 4);
            }
        }

        // Offset of the allocation table's first start offset: BTAF follows the header, whose
        // size is at byte 12, and its table follows its tag, size, count and reserved fields.
        private static int Table(byte[] narc)
        {
            return BitConverter.ToUInt16(narc, 12) + 12;
        }

        // Offset of the first entry byte: after BTAF, BTNF and GMIF's 8-byte head.
        private static int Data(byte[] narc)
        {
            int btnf = Table(narc) - 12 + BitConverter.ToInt32(narc, Table(narc) - 8);
            return btnf + BitConverter.ToInt32(narc, btnf + 4) + 8;
        }

        public byte[] ReadEntry(int entry)
        {
            byte[] narc = File.ReadAllBytes(path);
            int start = BitConverter.ToInt32(narc, Table(narc) + entry * 8);
            byte[] data = new byte[BitConverter.ToInt32(narc, Table(narc) + entry * 8 + 4) - start];
            Array.Copy(narc, Data(narc) + start, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// The entry becomes the first size bytes of data; the entries after it move. On a shrink
        /// the file keeps its length, and DeleteFromEnd cuts the bytes that are left over.
        /// </summary>
        public void ReplaceEntry(int entry, int size, byte[] data)
        {
            byte[] narc = File.ReadAllBytes(path);
            int table = Table(narc);
            int data0 = Data(narc);
            int start = BitConverter.ToInt32(narc, table + entry * 8);
            int end = BitConverter.ToInt32(narc, table + entry * 8 + 4);
            int diff = size - (end - start);
            byte[] result = new byte[narc.Length + diff];
            Array.Copy(narc, result, data0 + start);
            Array.Copy(data, 0, result, data0 + start, size);
            Array.Copy(narc, data0 + end, result, data0 + start + size, narc.Length - data0 - end);
            // The entry's end offset and both offsets of every later entry move by diff, and so
            // do GMIF's section size and the header's file size.
            for (int i = table + entry * 8 + 4; i < table + BitConverter.ToUInt16(narc, table - 4) * 8; i += 4)
            {
                Move(result, i, diff);
            }
            Move(result, data0 - 4, diff);
            Move(result, 8, diff);
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Write))
            {
                fs.Write(result, 0, result.Length);
            }
        }

        // Adds diff to the u32 at offset.
        private static void Move(byte[] narc, int offset, int diff)
        {
            BitConverter.GetBytes(BitConverter.ToInt32(narc, offset) + diff).CopyTo(narc, offset);
        }

        // Cuts count bytes off the end of the file.
        public void DeleteFromEnd(int count)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Write))
            {
                fs.SetLength(fs.Length - count);
            }
        }
    }
}
