/*
 * Puts a known time on a temporary file and reads it back through the repository. It then deletes
 * the file and expects null for the missing path.
 */
using System;
using System.IO;
using Xunit;

namespace FenvoRix.OnSite.Infrastructure.Tests
{
    public class FileInfoRepositoryTests
    {
        [Fact]
        public void ReturnsTheWriteTimeFlooredToTheMillisecondOrNullForAMissingFile()
        {
            var path = Path.GetTempFileName();
            File.SetLastWriteTimeUtc(path, new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc).AddTicks(1234567));

            var time = new FileInfoRepository().GetFileLastWriteTimeUtc(path);
            File.Delete(path);

            // The 1234567 extra ticks are 123.4567 ms, which floor to 123 ms. Assert.Equal on
            // DateTime compares ticks and ignores Kind, so Kind is checked separately.
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, 123), time);
            Assert.Equal(DateTimeKind.Utc, time.Value.Kind);
            Assert.Null(new FileInfoRepository().GetFileLastWriteTimeUtc(path));
        }
    }
}
