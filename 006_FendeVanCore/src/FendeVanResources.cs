using System.Globalization;
using System.Resources;

namespace FendeVan.Core
{
    /// <summary>
    /// Messages of the core workflows (FendeVanResources.resx beside this file); the workflows
    /// send the key names, which the screens turn into text.
    /// </summary>
    public class FendeVanResources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("FendeVan.Core.FendeVanResources", typeof(FendeVanResources).Assembly);
                }
                return _resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string PolicyEntityNotFound => ResourceManager.GetString("PolicyEntityNotFound", Culture);
    }
}
