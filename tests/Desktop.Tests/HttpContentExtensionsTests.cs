using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using FendeVan.Desktop.CoreNew.Extensions;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The file or report the desktop downloads and saves (ReadAsFileAsync) before it opens it.
    /// </summary>
    public class HttpContentExtensionsTests
    {
        [Fact]
        public async Task A_download_cut_off_midway_fails_the_save()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                var content = new StreamContent(new CutOffStream());

                await Assert.ThrowsAnyAsync<Exception>(() => content.ReadAsFileAsync(Path.Combine(folder, "report.pdf"), true));
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A response body whose connection drops after its first bytes.
        /// </summary>
        private class CutOffStream : MemoryStream
        {
            public CutOffStream() : base(new byte[] { 37, 80, 68, 70 })
            {
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                var read = base.Read(buffer, offset, count);
                if (read == 0) throw new IOException("The connection was closed.");
                return read;
            }
        }
    }
}
