using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers
{
    /// <summary>
    /// Retrieves the path of known Windows folders through the shell (SHGetKnownFolderPath).
    /// </summary>
    public class KnownFoldersHelper : IKnownFoldersHelper
    {
        /// <summary>
        /// The shell identifiers (KNOWNFOLDERID) of each known folder.
        /// </summary>
        private static readonly Dictionary<KnownFolder, Guid> KnownFolderGuids = new Dictionary<KnownFolder, Guid>
        {
            { KnownFolder.Contacts, new Guid("56784854-C6CB-462B-8169-88E350ACB882") },
            { KnownFolder.Desktop, new Guid("B4BFCC3A-DB2C-424C-B029-7FE99A87C641") },
            { KnownFolder.Documents, new Guid("FDD39AD0-238F-46AF-ADB4-6C85480369C7") },
            { KnownFolder.Downloads, new Guid("374DE290-123F-4565-9164-39C4925E467B") },
            { KnownFolder.Favorites, new Guid("1777F761-68AD-4D8A-87BD-30B759FA33DD") },
            { KnownFolder.Links, new Guid("BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968") },
            { KnownFolder.Music, new Guid("4BD8D571-6D19-48D3-BE97-422220080E43") },
            { KnownFolder.Pictures, new Guid("33E28130-4E1E-4676-835A-98395C3BC3BB") },
            { KnownFolder.SavedGames, new Guid("4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4") },
            { KnownFolder.SavedSearches, new Guid("7D1D3A04-DEBB-4115-95CF-2F29DA2920DA") },
            { KnownFolder.Videos, new Guid("18989B1D-99B5-455B-841C-AB7C74E4DDFC") }
        };

        /// <summary>
        /// Retrieves the path of the specified Windows folder for the current user.
        /// </summary>
        public string GetPath(KnownFolder knownFolder)
        {
            return GetPath(knownFolder, false);
        }

        /// <summary>
        /// Retrieves the path of the specified Windows folder; with defaultUser, the path of the
        /// Default user profile (token -1).
        /// </summary>
        public string GetPath(KnownFolder knownFolder, bool defaultUser)
        {
            IntPtr pointeurChemin;
            int resultat = SHGetKnownFolderPath(KnownFolderGuids[knownFolder], 0, new IntPtr(defaultUser ? -1 : 0), out pointeurChemin);
            if (resultat < 0)
            {
                throw new ExternalException("Unable to retrieve the known folder path", resultat);
            }

            string chemin = Marshal.PtrToStringUni(pointeurChemin);
            Marshal.FreeCoTaskMem(pointeurChemin);
            return chemin;
        }

        [DllImport("Shell32.dll")]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);
    }
}
