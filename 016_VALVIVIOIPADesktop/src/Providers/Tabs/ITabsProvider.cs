using System.Windows.Controls;
using System.Windows.Threading;

namespace VALVIVIO.IPA.Desktop.Providers.Tabs
{
    /// <summary>
    ///     Object TabsProvider Interface.
    /// </summary>
    public interface ITabsProvider
    {
        /// <summary>
        ///     Gets or sets the Main TabControl which hold tabs.
        /// </summary>
        TabControl TabControl { get; set; }

        /// <summary>
        ///     Gets or sets the dispatcher.
        /// </summary>
        Dispatcher Dispatcher { get; set; }

        /// <summary>
        ///     Navigator to other page.
        /// </summary>
        /// <param name="url">Page url.</param>
        void Navigate(string url, bool createTab = false);

        /// <summary>
        ///     Close the selected tab.
        /// </summary>
        void CloseTab();

        /// <summary>
        ///     Reload all the currently opened tabs.
        /// </summary>
        void ReloadAllTabs();

        /// <summary>
        ///     Set the tab title.
        /// </summary>
        /// <param name="title">Tab's title</param>
        /// <param name="keepTabPrefix">Say if we need to keep the prefixed title.</param>
        void SetTabTitle(string title = null, bool keepTabPrefix = false);

        /// <summary>
        /// With skipFirstTab set, the first tab stays open, as GoToDefaultPage needs when it keeps
        /// one tab.
        /// </summary>
        void CloseAllTabs(bool skipFirstTab = false);

        /// <summary>
        /// Takes a two-letter ISO language name, for example "fr" or "en", and applies it to all
        /// open tabs.
        /// </summary>
        void ChangeCultureForTabs(string twoLetterIsoLanguageName);

        /// <summary>
        /// Reports whether the current tab's address holds the local address, so callers can tell
        /// local pages from remote ones.
        /// </summary>
        bool CurrentBrowserAddressContainsLocalAddress();

        /// <summary>
        /// Opens the browser developer tools for the selected tab only.
        /// </summary>
        void ShowDevToolsForCurrentTab();

        /// <summary>
        /// Called on shutdown to free the browser tabs and their resources.
        /// </summary>
        void DisposeTabsProvider();
    }
}
