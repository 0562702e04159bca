/*
 * Packs an update manifest into a zip and unpacks it again. SaveManifest writes the XML-serialized
 * manifest as manifest.xml, then adds one entry per file action that has content, and finally
 * reads the finished zip back from disk as bytes. LoadManifest reverses this from a byte array. It
 * deserializes manifest.xml, restores the Parent links that XML serialization drops, and fills
 * each file action's Content from the entry whose name matches that action's QualifiedName minus
 * its first character. UpdateManifestItem supplies the Name, Parent and Children tree that both
 * action types build on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Common.Logging;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions;

namespace FendeVan.Desktop.Updater.Engines.UpdateService
{
    [Serializable]
    public class UpdateManifest
    {
        private static readonly ILog Log = LogManager.GetLogger<UpdateManifest>();

        public SqlUpdateAction SqlUpdateAction { get; set; }
        public FileUpdateAction FileUpdateAction { get; set; }

        // Generates the update.zip manifest file and returns the bytes
        // * manifest.xml
        // * other files [from the manifest]
        public static byte[] SaveManifest(UpdateManifest updateManifest)
        {
            // The zip is built as update.zip beside the executing assembly and replaces any
            // earlier one, because the bytes are read back from that file after the streams close.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var zipFileName = $"{assemblyPath}{Path.DirectorySeparatorChar}{"update.zip"}";

            Log.DebugFormat("Saving manifest file {0} at {1}", "update.zip", assemblyPath);
            byte[] buffer;
            using (FileStream fileStream = File.Create(zipFileName))
            {
                using (var zipStream = new ZipOutputStream(fileStream))
                {
                    // No Zip64 extra data is written, so entry and archive sizes stay within the
                    // classic zip format.
                    zipStream.UseZip64 = UseZip64.Off;
                    SaveManifestFile(updateManifest, zipStream);
                    SaveOtherFiles(updateManifest, zipStream);
                }
            }

            // The read happens only after both using blocks end: disposing the ZipOutputStream
            // finishes the archive, and closing the FileStream flushes it to disk.
            buffer = File.ReadAllBytes(zipFileName);
            Log.DebugFormat("Manifest file saved, file size {0} bytes", buffer.Count());

            return buffer;
        }

        // Expects an update.zip file (see SaveManifest)
        public static UpdateManifest LoadManifest(byte[] content)
        {
            UpdateManifest manifest;
            // ZipFile reads the central directory from the MemoryStream, so content must be a
            // complete archive.
            using (var zipFile = new ZipFile(new MemoryStream(content)))
            {
                manifest = LoadManifestFile(zipFile);
                // This runs after the manifest is loaded, because file contents are matched
                // against the file actions that manifest.xml created; a null manifest makes it
                // return at once.
                LoadOtherFiles(zipFile, manifest);
            }

            return manifest;
        }

        // Expects an update.zip file (see SaveManifest)
        private static UpdateManifest LoadManifestFile(ZipFile zipFile)
        {
            // This stays null when no entry is named manifest.xml; if several entries carry that
            // name, the last one wins.
            UpdateManifest updateManifest = null;

            foreach (ZipEntry zipEntry in zipFile)
            {
                if (zipEntry.Name != "manifest.xml")
                {
                    continue;
                }
                using (Stream zipStream = zipFile.GetInputStream(zipEntry))
                {
                    var xmlSerializer = new XmlSerializer(new UpdateManifest().GetType());
                    updateManifest = (UpdateManifest) xmlSerializer.Deserialize(zipStream);

                    // Parent is XmlIgnore, so deserialized file actions have null parents until
                    // FixParenting walks the tree; the SQL tree is left unparented.
                    if (updateManifest.FileUpdateAction != null)
                    {
                        FixParenting(updateManifest.FileUpdateAction);
                    }
                }
            }
            return updateManifest;
        }

        //Expects an update.zip file (see SaveManifest)
        private static void LoadOtherFiles(ZipFile zipFile, UpdateManifest updateManifest)
        {
            if (updateManifest == null || updateManifest.FileUpdateAction == null) return;

            var files = new List<FileUpdateAction>();
            // files is filled by FileUpdateAction.GetFiles from the root action, and every entry
            // is then compared with every file action.
            FileUpdateAction.GetFiles(files, updateManifest.FileUpdateAction);

            foreach (ZipEntry zipEntry in zipFile)
            {
                foreach (FileUpdateAction fileUpdateAction in files)
                {
                    // Names follow the same rule as SaveOtherFiles, e.g. a QualifiedName of
                    // "/BD/a.txt" is looked up as entry "BD/a.txt".
                    if (zipEntry.Name != fileUpdateAction.QualifiedName.Substring(1))
                    {
                        continue;
                    }

                    using (Stream zipStream = zipFile.GetInputStream(zipEntry))
                    {
                        // The buffer is sized from the entry's recorded uncompressed size, and
                        // ReadFully fills the whole array. Actions with equal names each receive
                        // their own copy.
                        fileUpdateAction.Content = new byte[zipEntry.Size];
                        StreamUtils.ReadFully(zipStream, fileUpdateAction.Content);

                        zipStream.Close();
                    }
                }
            }
        }

        private static void SaveManifestFile(UpdateManifest updateManifest, ZipOutputStream zipStream)
        {
            // DateTime.Now stamps the entry, so two saves of the same manifest produce different
            // bytes.
            var zipTopLevelFile = new ZipEntry("manifest.xml")
            {
                DateTime = DateTime.Now
            };
            zipStream.PutNextEntry(zipTopLevelFile);
            var buffer = new byte[4096];

            using (var manifestStream = new MemoryStream())
            {
                var xs = new XmlSerializer(typeof(UpdateManifest));
                xs.Serialize(manifestStream, updateManifest);
                // The serialized XML is rewound so Copy starts at its first byte; without this
                // nothing would be copied.
                manifestStream.Seek(0, SeekOrigin.Begin);
                StreamUtils.Copy(manifestStream, zipStream, buffer);
            }
            zipStream.CloseEntry();
        }

        private static void SaveOtherFiles(UpdateManifest updateManifest, ZipOutputStream zipStream)
        {
            // Without a file tree, the zip holds only manifest.xml.
            if (updateManifest.FileUpdateAction == null) return;

            var files = new List<FileUpdateAction>();
            FileUpdateAction.GetFiles(files, updateManifest.FileUpdateAction);

            foreach (FileUpdateAction fileUpdateAction in files)
            {
                // Actions with null Content, such as the folder in the test manifest, get no entry
                // and keep a null Content when loaded.
                if (fileUpdateAction.Content == null) continue;

                // The entry name is QualifiedName without its first character, matching the lookup
                // in LoadOtherFiles.
                var zipFile = new ZipEntry(fileUpdateAction.QualifiedName.Substring(1));
                zipFile.DateTime = DateTime.Now;
                zipStream.PutNextEntry(zipFile);
                var ms = new MemoryStream(fileUpdateAction.Content);
                var buffer = new byte[4096];

                StreamUtils.Copy(ms, zipStream, buffer);
                ms.Close();
                zipStream.CloseEntry();
            }
        }

        /// <summary>
        /// Sets each child's Parent to the node above it, recursing depth-first; the root's own
        /// Parent is left untouched.
        /// </summary>
        private static void FixParenting<T>(T updateAction) where T : UpdateManifestItem<T>
        {
            foreach (T child in updateAction.Children)
            {
                child.Parent = updateAction;
                FixParenting(child);
            }
        }
    }

    /// <summary>
    /// Tree node for manifest actions; T is the concrete action type, so Parent and Children are
    /// typed as that action.
    /// </summary>
    public abstract class UpdateManifestItem<T>
    {
        public String Name { get; set; }

        /// <summary>
        /// Not serialized, so a loaded tree has null parents until FixParenting runs.
        /// </summary>
        [XmlIgnore]
        public T Parent { get; set; }

        public List<T> Children { get; set; }

        protected UpdateManifestItem()
        {
            // Children starts empty rather than null, so the Execute and FixParenting loops simply
            // skip leaf nodes.
            Children = new List<T>();
        }
    }
}
