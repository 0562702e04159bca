/*
 * Checks UpdateManifest.LoadManifest against zip archives built in memory. In the first archive
 * the manifest holds a SQL action tree and a file action tree, with one file stored at
 * BD/Calcul.mdf. The loader must rebuild both trees and link each child to its parent. It must
 * also build each file's qualified path from its ancestors' names and give the matching file
 * action the bytes of its zip entry. The second archive holds a manifest with a single SQL action,
 * and the file tree must come back null.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using FendeVan.Desktop.Updater.Engines.UpdateService;
using FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions;
using Xunit;

namespace Updater.Tests
{
    public class UpdateManifestTests
    {
        /// <summary>
        /// Entry names and expected paths both use the platform separator, so the zip entry matches
        /// the qualified name the loader builds on Windows and on Unix alike.
        /// </summary>
        private static readonly char Sep = Path.DirectorySeparatorChar;

        /// <summary>
        /// The root FileUpdateAction has no Name, so its child's qualified path starts with a bare
        /// separator, followed by BD and then Calcul.mdf.
        /// </summary>
        private const string ManifestXml = @"<?xml version=""1.0""?>
<UpdateManifest>
  <SqlUpdateAction>
    <Name>UserDatabaseUpdates</Name>
    <Children>
      <SqlUpdateAction>
        <Name>Action1</Name>
        <DatabaseTarget>UserDatabase</DatabaseTarget>
        <Content>UPDATE [dbo].[tblUpdate] SET [Creator] = 'Admin';</Content>
      </SqlUpdateAction>
    </Children>
    <DatabaseTarget>UserDatabase</DatabaseTarget>
  </SqlUpdateAction>
  <FileUpdateAction>
    <Children>
      <FileUpdateAction>
        <Name>BD</Name>
        <Children>
          <FileUpdateAction>
            <Name>Calcul.mdf</Name>
            <FileUpdateActionType>AddOrUpdateFile</FileUpdateActionType>
          </FileUpdateAction>
        </Children>
        <FileUpdateActionType>AddOrUpdateFolder</FileUpdateActionType>
      </FileUpdateAction>
    </Children>
    <FileUpdateActionType>AddOrUpdateFolder</FileUpdateActionType>
  </FileUpdateAction>
</UpdateManifest>";

        /// <summary>
        /// An update.zip as the update service sends it: manifest.xml and each file under its
        /// path relative to the install root.
        /// </summary>
        private static byte[] BuildUpdateZip(byte[] fileContent)
        {
            using (var memory = new MemoryStream())
            {
                // The archive must be disposed before the bytes are read, because ZipArchive
                // writes its central directory only when it is disposed.
                using (var zip = new ZipArchive(memory, ZipArchiveMode.Create))
                {
                    using (var entry = zip.CreateEntry("manifest.xml").Open())
                    {
                        var xml = Encoding.UTF8.GetBytes(ManifestXml);
                        entry.Write(xml, 0, xml.Length);
                    }
                    // The entry's path is built from the names in the manifest's folder and file
                    // actions (BD, then Calcul.mdf), which lets the loader pair the content with
                    // that action.
                    using (var entry = zip.CreateEntry($"BD{Sep}Calcul.mdf").Open())
                    {
                        entry.Write(fileContent, 0, fileContent.Length);
                    }
                }
                // ToArray still works on a MemoryStream that is already disposed, and disposing
                // the archive closed it.
                return memory.ToArray();
            }
        }

        [Fact]
        public void LoadManifest_reads_the_action_trees_and_gives_each_file_its_bytes()
        {
            var fileContent = new byte[] { 1, 2, 3, 4, 5 };

            var manifest = UpdateManifest.LoadManifest(BuildUpdateZip(fileContent));

            var folder = manifest.FileUpdateAction.Children[0];
            var file = folder.Children[0];
            Assert.Equal(FileUpdateAction.FileUpdateActionTypeEnum.AddOrUpdateFolder, folder.FileUpdateActionType);
            // Checked by reference: the loader links the child to the very folder object it sits
            // under.
            Assert.Same(folder, file.Parent);
            // The unnamed root, then BD, then Calcul.mdf gives "/BD/Calcul.mdf" on Unix, with the
            // separator leading.
            Assert.Equal($"{Sep}BD{Sep}Calcul.mdf", file.QualifiedName);
            Assert.Equal(fileContent, file.Content);

            var sql = manifest.SqlUpdateAction.Children[0];
            // The DatabaseTarget text "UserDatabase" is read into its enum member.
            Assert.Equal(SqlUpdateAction.SqlUpdateDatabaseTargetEnum.UserDatabase, sql.DatabaseTarget);
            Assert.Equal("UPDATE [dbo].[tblUpdate] SET [Creator] = 'Admin';", sql.Content);
        }

        [Fact]
        public void LoadManifest_reads_a_manifest_that_holds_only_sql_actions()
        {
            byte[] zipBytes;
            using (var memory = new MemoryStream())
            {
                using (var zip = new ZipArchive(memory, ZipArchiveMode.Create))
                using (var entry = zip.CreateEntry("manifest.xml").Open())
                {
                    var xml = Encoding.UTF8.GetBytes(@"<?xml version=""1.0""?>
<UpdateManifest>
  <SqlUpdateAction>
    <Name>UserDatabaseUpdates</Name>
    <Content>UPDATE [dbo].[tblUpdate] SET [Creator] = 'Admin';</Content>
    <DatabaseTarget>UserDatabase</DatabaseTarget>
  </SqlUpdateAction>
</UpdateManifest>");
                    entry.Write(xml, 0, xml.Length);
                }
                zipBytes = memory.ToArray();
            }

            var manifest = UpdateManifest.LoadManifest(zipBytes);

            // When the manifest has no FileUpdateAction element, the property stays null rather
            // than holding an empty tree.
            Assert.Null(manifest.FileUpdateAction);
            // Here Content sits on the root SQL action itself, with no Children element.
            Assert.Equal("UPDATE [dbo].[tblUpdate] SET [Creator] = 'Admin';", manifest.SqlUpdateAction.Content);
        }
    }
}
