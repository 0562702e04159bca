using System.Globalization;
using System.Resources;

namespace FendeVan.Core.Workflows.Synchronization
{
    /// <summary>
    /// Messages of the synchronization workflows (Synchronization_Resource.resx beside this file);
    /// the workflows send the key names, the client shows the text.
    /// </summary>
    public class Synchronization_Resource
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("FendeVan.Core.Workflows.Synchronization.Synchronization_Resource", typeof(Synchronization_Resource).Assembly);
                }
                return _resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string Synchronization_Started => ResourceManager.GetString("Synchronization_Started", Culture);

        public static string DbCaseIsNull => ResourceManager.GetString("DbCaseIsNull", Culture);

        public static string Synchronization_ErrorCommunication_Alert => ResourceManager.GetString("Synchronization_ErrorCommunication_Alert", Culture);
    }
}
