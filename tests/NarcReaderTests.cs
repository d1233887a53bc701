using System;
using System.IO;
using System.Linq;
using PPTE;
using Xunit;

// Windows Forms under Mono wants one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PPTE.Tests
{
    public class NarcReaderTests
    {
        [Fact]
        public void ReplaceEntryGrowsShrinksAndKeepsSize()
        {
            byte[] first = { 1, 2, 3, 4 }, last = { 9, 8, 7 };
            string path = Write(first, new byte[] { 5, 6 }, last);
            NarcReader nr = new NarcReader(path);
            nr.ReplaceEntry(1, 5, new byte[] { 10, 11, 12, 13, 14, 99 });
            AssertNarc(path, first, new byte[] { 10, 11, 12, 13, 14 }, last);
            // A shrink, then the cut SaveAll makes with the bytes the entry lost.
            nr.ReplaceEntry(1, 1, new byte[] { 20 });
            nr.DeleteFromEnd(4);
            AssertNarc(path, first, new byte[] { 20 }, last);
            nr.ReplaceEntry(1, 1, new byte[] { 21 });
            AssertNarc(path, first, new byte[] { 21 }, last);
        }

        // Writes a NARC of the given entries, with an 8-byte name table, and returns its path.
        internal static string Write(params byte[][] entries)
        {
            int data = entries.Sum(e => e.Length);
            int btaf = 12 + 8 * entries.Length;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write("NARC".ToCharArray());
            w.Write((ushort)0xFFFE);
            w.Write((ushort)0x100);
            w.Write(16 + btaf + 16 + 8 + data);
            w.Write((ushort)16);
            w.Write((ushort)3);
            w.Write("BTAF".ToCharArray());
            w.Write(btaf);
            w.Write(entries.Length);
            int offset = 0;
            foreach (byte[] e in entries)
            {
                w.Write(offset);
                w.Write(offset += e.Length);
            }
            w.Write("BTNF".ToCharArray());
            w.Write(16);
            w.Write(new byte[] { 4, 0, 0, 0, 0, 0, 1, 0 });
            w.Write("GMIF".ToCharArray());
            w.Write(8 + data);
            foreach (byte[] e in entries)
            {
                w.Write(e);
            }
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        // Opens the file again and checks its entries and that its header and GMIF sizes match its length.
        internal static void AssertNarc(string path, params byte[][] entries)
        {
            byte[] narc = File.ReadAllBytes(path);
            Assert.Equal(narc.Length, BitConverter.ToInt32(narc, 8));
            int gmif = 16 + BitConverter.ToInt32(narc, 20);
            gmif += BitConverter.ToInt32(narc, gmif + 4);
            Assert.Equal(narc.Length - gmif, BitConverter.ToInt32(narc, gmif + 4));
            NarcReader nr = new NarcReader(path);
            Assert.Equal(entries.Length, nr.EntryCount);
            for (int i = 0; i < entries.Length; i++)
            {
                Assert.Equal(entries[i], nr.ReadEntry(i));
            }
        }
    }
}
