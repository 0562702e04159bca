namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers
{
    /// <summary>
    /// Windows known folders resolvable by IKnownFoldersHelper; members listed without a summary
    /// keep their usual Windows meaning.
    /// </summary>
    public enum KnownFolder
    {
        /// <summary>
        /// Created at user login from a location specified by the data source for the user in a directory service. For Active Directory users, this typically is a file share on a Distributed file system (DFS) of the user's Active Directory Domain Services (AD DS) home directory.
        /// </summary>
        Contacts,
        /// <summary>
        /// The user's desktop folder.
        /// </summary>
        Desktop,
        /// <summary>
        /// The user's Documents folder.
        /// </summary>
        Documents,
        /// <summary>
        /// The user's Downloads folder, a likely target for browser downloads.
        /// </summary>
        Downloads,
        /// <summary>
        /// For Windows Explorer, files and folders that appear under Favorites.
        /// </summary>
        Favorites,
        /// <summary>
        /// For Windows Explorer, the file objects that are displayed in the Link bar.
        /// </summary>
        Links,
        /// <summary>
        /// The user's Music folder.
        /// </summary>
        Music,
        /// <summary>
        /// The user's Pictures folder.
        /// </summary>
        Pictures,
        /// <summary>
        /// The user's Saved Games folder.
        /// </summary>
        SavedGames,
        /// <summary>
        /// The user's saved searches folder.
        /// </summary>
        SavedSearches,
        /// <summary>
        /// The user's Videos folder.
        /// </summary>
        Videos
    }

    /// <summary>
    /// Retrieves the path of known Windows folders
    /// </summary>
    public interface IKnownFoldersHelper
    {
        /// <summary>
        /// Retrieves the path of the specified Windows folder
        /// </summary>
        /// <param name="knownFolder">The known folder which current path will be retrieved</param>
        /// <returns>A string that contains the path</returns>
        string GetPath(KnownFolder knownFolder);

        /// <summary>
        /// Retrieves the path of the specified Windows folder
        /// </summary>
        /// <param name="knownFolder">The known folder which current path will be retrieved</param>
        /// <param name="defaultUser">Set to true to retrive the default user path</param>
        /// <returns>A string that contains the path</returns>
        string GetPath(KnownFolder knownFolder, bool defaultUser);
    }
}
