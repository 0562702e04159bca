using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace FendeVan.Desktop.CoreNew.Extensions
{
    public static class HttpContentExtensions
    {
        /// <summary>
        /// Reads the HTTP content and then saves it as a file.
        /// </summary>
        /// <param name="content">HTTP Content as we receive on the client side.</param>
        /// <param name="filename">Path and name of the file.</param>
        /// <param name="overwrite">Flag indicating whether a file with the same name should be overwritten.</param>
        /// <returns>Task with the asynchronous operation.</returns>
        public static Task ReadAsFileAsync(this HttpContent content, string filename, bool overwrite)
        {
            string pathname = Path.GetFullPath(filename);
            // With overwrite false, an existing file throws before any directory or file is
            // created.
            if (!overwrite && File.Exists(filename))
            {
                throw new InvalidOperationException(string.Format("File {0} already exists.", pathname));
            }

            FileStream fileStream = null;
            try
            {
                CreateDirectory(pathname);
                // Create truncates an existing file; FileShare.None locks it until the copy ends.
                fileStream = new FileStream(pathname, FileMode.Create, FileAccess.Write, FileShare.None);
                // Closes the stream once the copy ends, whatever its outcome.
                return content.CopyToAsync(fileStream).ContinueWith(copyTask => { fileStream.Close(); copyTask.GetAwaiter().GetResult(); });
            }
            catch
            {
                // Covers only synchronous failures: creating the directory, opening the file, or
                // starting the copy.
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                throw;
            }
        }

        /// <summary>
        /// Ensure the existance of the directory where the file will be created
        /// </summary>
        /// <param name="pathname">Full path along with a file name.</param>
        private static void CreateDirectory(string pathname)
        {
            FileInfo file = new FileInfo(pathname);
            // Directory is null for a root path, which needs no creation.
            if (file.Directory == null) return;
            file.Directory.Create(); // If the directory already exists, this method does nothing.
        }
    }
}
