/*
 * Builds a test volume in a fixed order: a header with a placeholder directory offset, then one
 * data block per file, then the name block and the directory. Finally it seeks back to fill in the
 * directory's real position.
 */
using System.IO;
using System.Text;

namespace ssunpack.Tests
{
    /// <summary>
    /// Writes a small volume in the PVOL format holding a.txt and b.bin.
    /// </summary>
    public static class TestVolume
    {
        public static readonly byte[] A = Encoding.ASCII.GetBytes("hello");
        public static readonly byte[] B = { 0, 1, 2 };

        public static string Write(string folder)
        {
            string path = Path.Combine(folder, "test.vol");
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                Tag(w, "PVOL", 0);
                // Block a starts at 8, after the 8-byte header. It takes 8+5 bytes, so b starts at
                // 21 and the directory at 32.
                int a = Block(w, A), b = Block(w, B);
                int dir = (int)w.BaseStream.Position;
                // 12 is the length of "a.txt\0b.bin\0". That length is even, so no padding byte
                // follows.
                Tag(w, "vols", 12);
                w.Write(Encoding.ASCII.GetBytes("a.txt\0b.bin\0"));
                // Each entry is 4+4+4+4+1 = 17 bytes.
                Tag(w, "voli", 2 * 17);
                Entry(w, 0, a, A.Length);
                // 6 is where "b.bin" starts, just after "a.txt\0".
                Entry(w, 6, b, B.Length);
                w.Seek(4, SeekOrigin.Begin);
                w.Write(dir);
            }
            return path;
        }

        private static void Tag(BinaryWriter w, string tag, int value)
        {
            w.Write(Encoding.ASCII.GetBytes(tag));
            w.Write(value);
        }

        private static int Block(BinaryWriter w, byte[] data)
        {
            int at = (int)w.BaseStream.Position;
            // The length goes in the low 24 bits and 0x80 in the high byte.
            Tag(w, "VBLK", data.Length | (0x80 << 24));
            w.Write(data);
            return at;
        }

        private static void Entry(BinaryWriter w, int name, int block, int size)
        {
            w.Write(0);
            w.Write(name);
            w.Write(block);
            w.Write(size);
            w.Write((byte)0);
        }
    }
}
