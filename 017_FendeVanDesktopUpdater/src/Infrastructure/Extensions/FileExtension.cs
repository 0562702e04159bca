/*
 * IsLocked tries to open the file for writing and returns true only on IOException. A missing file
 * gets created by OpenWrite and reports false. Other exceptions, such as denied access, propagate.
 */
using System.IO;

namespace FendeVan.Desktop.Updater.Infrastructure.Extensions
{
    public static class FileExtension
    {
        public static bool IsLocked(this FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.OpenWrite();
            }
            catch (IOException)
            {
                //The file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                return true;
            }
            finally
            {
                stream?.Close();
            }

            //file is not locked
            return false;
        }
    }
}
