using System;

namespace VALVIVIO.IPA.Desktop.Updater.Engines.UpdateService.Requests
{
    /// <summary>
    /// Represents a request to fetch an update in the update service.
    /// </summary>
    public class GetUpdateContentRequest
    {
        /// <summary>
        /// Gets or sets the application tag.
        /// </summary>
        public string ApplicationTag { get; set; }

        /// <summary>
        /// Gets or sets the update version.
        /// </summary>
        public string Version { get; set; }
    }
}
