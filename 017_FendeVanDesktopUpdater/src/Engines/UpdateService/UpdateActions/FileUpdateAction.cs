/*
 * Applies one node of a tree of file-system changes under the folder one level above the entry
 * assembly's directory. Each node holds an action type, a name and, for files, raw bytes.
 * QualifiedName joins the names from the root down, and GetPathInside keeps every resulting path
 * inside that root. Folder nodes create themselves and then execute each child, so executing the
 * root applies the tree depth-first. When a target file is locked, its bytes go to a .tmp file
 * beside it, and copy commands are queued in a batch file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Common.Logging;
using FendeVan.Desktop.Updater.Infrastructure.Extensions;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions
{
    public class FileUpdateAction : BaseUpdateAction<FileUpdateAction>
    {
        /// <summary>
        /// This is a relative name, so the batch file lands in the process's current working
        /// directory. Each locked file appends its commands there, and nothing here runs the batch.
        /// </summary>
        private const string BatchFile = "xcopy_file.bat";

        private readonly ILog _log = LogManager.GetLogger<FileUpdateAction>();

        public FileUpdateActionTypeEnum FileUpdateActionType { get; set; }

        /// <summary>
        /// XmlSerializer skips this property, so after a manifest is deserialized the bytes must be
        /// filled in some other way before AddOrUpdateFile runs. If they are still null,
        /// AddOrUpdateFile throws FileNotFoundException.
        /// </summary>
        [XmlIgnore]
        public byte[] Content { get; set; }

        /// <summary>
        /// The value is computed from the parent chain and is not serialized. On Windows, a root
        /// named bin with a child app.dll gives \bin\app.dll. A root with a blank name gives an
        /// empty string, so its child app.dll becomes \app.dll.
        /// </summary>
        [XmlIgnore]
        public string QualifiedName
        {
            get
            {
                char separator;
                if (Parent != null)
                {
                    var parentName = Parent.QualifiedName;
                    separator = Path.DirectorySeparatorChar;
                    return $"{parentName}{separator}{Name}";
                }
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    separator = Path.DirectorySeparatorChar;
                    return $"{separator}{Name}";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The root is the entry assembly's directory plus a parent step, and the method then
        /// dispatches on the action type. An enum value not listed in the switch does nothing. Any
        /// exception is logged and rethrown unchanged.
        /// </summary>
        public override void Execute()
        {
            var codeBase = (Assembly.GetEntryAssembly().GetName().CodeBase);
            // CodeBase is a file URI, so it is turned back into a local path through Uri before its
            // directory is taken (the directory of the URI itself, "file:/..." on Mono, is no URI).
            var localPath = Path.GetDirectoryName(new Uri(codeBase).LocalPath);
            // Example: an entry assembly in C:\App\bin gives C:\App\bin\.., which GetFullPath
            // later resolves to C:\App. Every QualifiedName is then applied under C:\App.
            localPath = $"{localPath}{Path.DirectorySeparatorChar}..";
            _log.DebugFormat("{0} rootFolder : {1}", MethodBase.GetCurrentMethod(), localPath);
            try
            {
                switch (FileUpdateActionType)
                {
                    case FileUpdateActionTypeEnum.AddOrUpdateFile:
                        AddOrUpdateFile(localPath);
                        break;

                    case FileUpdateActionTypeEnum.AddOrUpdateFolder:
                        AddOrUpdateFolder(localPath);
                        break;

                    case FileUpdateActionTypeEnum.DeleteFile:
                        DeleteFile(localPath);
                        break;

                    case FileUpdateActionTypeEnum.DeleteFolder:
                        DeleteFolder(localPath);
                        break;
                }
            }
            catch (Exception ex)
            {
                _log.Error(nameof(FileUpdateAction) + " execute", ex);
                throw;
            }
        }

        /// <summary>
        /// The manifest argument is not used; the child takes this node as its parent so
        /// QualifiedName nests under it.
        /// </summary>
        public FileUpdateAction AddChild(string localName, FileUpdateActionTypeEnum fileUpdateActionType,
            byte[] content, UpdateManifest manifest)
        {
            var updateAction = new FileUpdateAction
            {
                Parent = this,
                Content = content,
                Name = localName,
                FileUpdateActionType = fileUpdateActionType
            };
            Children.Add(updateAction);
            return updateAction;
        }

        /// <summary>
        /// Walks the tree pre-order, including the given item, and appends each AddOrUpdateFile
        /// node to the caller's list. Folder and delete nodes are traversed but not added.
        /// </summary>
        public static void GetFiles(List<FileUpdateAction> list, FileUpdateAction item)
        {
            if (item.FileUpdateActionType == FileUpdateActionTypeEnum.AddOrUpdateFile)
            {
                list.Add(item);
            }
            foreach (var child in item.Children)
            {
                GetFiles(list, child);
            }
        }

        /// <summary>
        /// FileMode.Create writes the bytes in one pass, creating the file or truncating an
        /// existing one. If the file is locked, the bytes go to a .tmp copy and a batch entry
        /// instead.
        /// </summary>
        private void AddOrUpdateFile(string rootFolder)
        {
            if (Content == null)
            {
                throw new FileNotFoundException(string.Empty, QualifiedName);
            }
            var text = GetPathInside(rootFolder, string.Format("{0}{1}", rootFolder, QualifiedName));
            var fileInfo = new FileInfo(text);
            if (!fileInfo.IsLocked())
            {
                using (var stream = fileInfo.Open(FileMode.Create))
                {
                    stream.Write(Content, 0, Content.Length);
                }
                if (Content != null)
                    _log.DebugFormat("File created or updated [{0}].", text);
            }
            else
            {
                AppendFileCopyCommandToBatchFile(text);
            }
        }

        /// <summary>
        /// Creates the folder when it has a name and does not exist, then executes every child in
        /// either case. A root with an empty QualifiedName maps to the root folder itself, so it
        /// only runs its children.
        /// </summary>
        private void AddOrUpdateFolder(string rootFolder)
        {
            var path = GetPathInside(rootFolder, string.Format("{0}{1}", rootFolder, QualifiedName));
            _log.DebugFormat("Creating or updating folder {0}", path);
            if (!string.IsNullOrWhiteSpace(QualifiedName) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                _log.Debug("Folder created");
            }
            else
            {
                _log.Debug("Folder alredy exists");
            }
            foreach (var item in Children)
            {
                item.Execute();
            }
        }

        private void DeleteFile(string rootFolder)
        {
            var text = GetPathInside(rootFolder, string.Format("{0}{1}", rootFolder, QualifiedName));
            if (!File.Exists(text))
                return;
            _log.DebugFormat("Deleting file {0}", text);
            File.Delete(text);
        }

        /// <summary>
        /// A name starting with ..\ is resolved against the parent of the root instead. For
        /// example, if DirectoryInfo normalizes the root to C:\App and the name is ..\Logs, the
        /// first three characters are dropped and C:\Logs is deleted, checked against C:\. Deletion
        /// is recursive, and a missing folder is skipped.
        /// </summary>
        private void DeleteFolder(string rootFolder)
        {
            string text;
            if (!Name.StartsWith(@"..\"))
            {
                text = GetPathInside(rootFolder, rootFolder + QualifiedName);
            }
            else
            {
                var directoryInfo = new DirectoryInfo(rootFolder);
                if (!directoryInfo.Exists)
                {
                    return;
                }

                var fullName = directoryInfo.Parent.FullName;
                text = GetPathInside(fullName, Path.Combine(fullName, Name.Substring(3)));
            }
            if (!Directory.Exists(text))
                return;
            _log.DebugFormat("Deleting folder {0}", text);
            Directory.Delete(text, true);
        }

        /// <summary>
        /// Both paths go through GetFullPath and are compared case-insensitively. The path is
        /// accepted only if it equals the base or starts with the base plus a separator, so for
        /// base C:\App both C:\AppData and C:\App\..\x are rejected. The original, unnormalized
        /// path is returned.
        /// </summary>
        private static string GetPathInside(string baseFolder, string path)
        {
            var fullBase = Path.GetFullPath(baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var fullPath = Path.GetFullPath(path);
            if (!string.Equals(fullPath, fullBase, StringComparison.OrdinalIgnoreCase) &&
                !fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException(
                    string.Format("Path {0} is outside the folder {1}.", path, baseFolder));
            }
            return path;
        }

        /// <summary>
        /// Writes the bytes to target.tmp, then appends an xcopy line that overwrites the target
        /// with /Y and a del line for the temp file. Forward slashes in both paths become
        /// backslashes.
        /// </summary>
        private void AppendFileCopyCommandToBatchFile(string targetFile)
        {
            using (var fileStream = File.Open(string.Format("{0}.tmp", targetFile), FileMode.Create))
            {
                fileStream.Write(Content, 0, Content.Length);
            }
            _log.DebugFormat("File action added to the queue for batch processing [{0}].", targetFile);
            File.AppendAllText(
                BatchFile,
                $"xcopy \"{targetFile.Replace("/", "\\")}.tmp\" \"{targetFile.Replace("/", "\\")}\" /Y {Environment.NewLine}");

            File.AppendAllText(
                BatchFile,
                $"del \"{targetFile.Replace("/", "\\")}.tmp\" {Environment.NewLine}{Environment.NewLine}");
        }

        public enum FileUpdateActionTypeEnum
        {
            AddOrUpdateFile,
            AddOrUpdateFolder,
            DeleteFile,
            DeleteFolder
        }
    }
}
