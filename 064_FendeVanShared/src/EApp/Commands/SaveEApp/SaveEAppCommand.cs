using ShortBus;
using FendeVan.Shared.Infrastructure;

namespace FendeVan.Shared.EApp.Commands.SaveEApp
{
    /// <summary>
    /// Asynchronous save that copies eApp data from one schema to another.
    /// </summary>
    public class SaveEAppCommand : IAsyncRequest<SaveEAppCommandResponse>
    {
        public int EAppId { get; set; }
        /// <summary>
        /// Flag sent with the save to say a case is being opened.
        /// </summary>
        public bool OpeningCase { get; set; }

        /// <summary>
        /// Source and destination use EAppSchemaName, which is Common or Snapshot.
        /// </summary>
        public EAppSchemaName SourceSchema { get; set; }
        public EAppSchemaName DestinationSchema { get; set; }


        /// <summary>
        /// The Client ConnectionId to send SignalR messages to.
        /// </summary>
        /// <remarks>
        /// The ConnectionId is specific to a SignalR connection and can be utilised to send a response ONLY to the source connection
        /// rather than the SignalR group as a whole
        /// </remarks>
        public string ConnectionId { get; set; }
    }
}
