using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ssunpack
{
    /// <summary>
    /// A PVOL volume: its directory, read when it is opened, and the stored data of its files.
    /// All numbers in the file are little-endian.
    /// </summary>
    public class Volume
    {
        public class Entry
        {
            public string Name;
            public uint Size;
            public uint Offset;
        }

        private string strPath;
        private List<Entry> files = new List<Entry>();

        /// <summary>
        /// A wrong tag throws InvalidDataException: the file is not a volume.
        /// </summary>
        public Volume(string path)
        {
            strPath = path;
            using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
            {
                ReadTag(br, "PVOL");
                br.BaseStream.Position = br.ReadUInt32();
                ReadTag(br, "vols");
                int len = br.ReadInt32();
                // The name block is padded to an even length.
                byte[] names = br.ReadBytes(len + (len & 1));
                ReadTag(br, "voli");
                int count = br.ReadInt32() / 17;
                for (int i = 0; i < count; i++)
                {
                    br.ReadUInt32();
                    int nameAt = br.ReadInt32();
                    Entry f = new Entry();
                    f.Offset = br.ReadUInt32();
                    f.Size = br.ReadUInt32();
                    // The compression type: these volumes hold stored (0) files only.
                    br.ReadByte();
                    f.Name = Encoding.ASCII.GetString(names, nameAt, Array.IndexOf(names, (byte)0, nameAt) - nameAt);
                    files.Add(f);
                }
            }
        }

        public List<Entry> Files
        {
            get { return files; }
        }

        /// <summary>
        /// Writes each file's data into folder. An existing file is left alone unless overwrite is
        /// true. Returns how many files were written.
        /// </summary>
        public int Extract(List<Entry> which, string folder, bool overwrite)
        {
            int written = 0;
            using (BinaryReader br = new BinaryReader(File.OpenRead(strPath)))
            {
                foreach (Entry f in which)
                {
                    string target = Path.Combine(folder, f.Name);
                    if (File.Exists(target) && !overwrite)
                        continue;
                    br.BaseStream.Position = f.Offset;
                    ReadTag(br, "VBLK");
                    // The low 24 bits hold the data's length and the high byte flags; the
                    // directory's size is used instead.
                    br.ReadUInt32();
                    File.WriteAllBytes(target, br.ReadBytes((int)f.Size));
                    written++;
                }
            }
            return written;
        }

        private static void ReadTag(BinaryReader br, string tag)
        {
            if (Encoding.ASCII.GetString(br.ReadBytes(4)) != tag)
                throw new InvalidDataException("The file is not a volume: " + tag + " was expected.");
        }
    }
}
