using ShortBus;
using System;
using System.Xml.Linq;

namespace FendeVan.Shared.EApp.Commands.CreateEApp
{
    /// <summary>
    /// Asynchronous request to create an eApp from a business submission document.
    /// </summary>
    public class CreateEAppCommand: IAsyncRequest<CreateEAppCommandResponse>
    {
        /// <summary>
        /// Nullable, so callers may leave the version unset rather than sending zero.
        /// </summary>
        public Nullable<int> Version { get; set; }
        /// <summary>
        /// Optional - required only if this is a saleskit generated case
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// Submission XML the new eApp is built from.
        /// </summary>
        public XDocument BusinessSubmissionDocument { get; set; }
	}
}
