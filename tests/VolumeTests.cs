using System;
using System.IO;
using Xunit;

namespace ssunpack.Tests
{
    // Listing, extraction, overwrite and a file that is not a volume go through FormTests.
    public class VolumeTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void RefusesADirectoryEntryThatPointsAtNoDataBlock()
        {
            Volume vol = new Volume(TestVolume.Write(dir));
            vol.Files[1].Offset = vol.Files[0].Offset + 1;
            Assert.Throws<InvalidDataException>(() => vol.Extract(vol.Files, dir, true));
        }
    }
}
