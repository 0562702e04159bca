// Stand-in for WPFLocalizeExtension's LocalizeDictionary (package not served by any registry here):
// only the members the desktop (016) and its core (061) call, written from their callers.
using System.Globalization;
using System.Threading;

namespace WPFLocalizeExtension.Engine
{
    /// <summary>
    /// Holds the culture the application's texts are shown in.
    /// </summary>
    public class LocalizeDictionary
    {
        private CultureInfo _culture = Thread.CurrentThread.CurrentUICulture;

        private LocalizeDictionary()
        {
        }

        /// <summary>
        /// The one dictionary of the application.
        /// </summary>
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        /// <summary>
        /// When true, setting <see cref="Culture"/> also sets the calling thread's cultures.
        /// </summary>
        public bool SetCurrentThreadCulture { get; set; }

        /// <summary>
        /// Culture of the texts; at first the UI culture of the thread that first used the
        /// dictionary.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture; }
            set
            {
                _culture = value;
                if (SetCurrentThreadCulture)
                {
                    Thread.CurrentThread.CurrentCulture = value;
                    Thread.CurrentThread.CurrentUICulture = value;
                }
            }
        }
    }
}
