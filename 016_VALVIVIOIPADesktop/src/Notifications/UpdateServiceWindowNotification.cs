using System;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace VALVIVIO.IPA.Desktop.Notifications
{
    /// <summary>
    /// Message asking the update service window to perform the given action.
    /// </summary>
    public class UpdateServiceWindowNotification
    {
        /// <summary>
        /// Action to do on Update service
        /// </summary>
        public UpdateServiceActionEnum Action { get; set; }
    }
}
