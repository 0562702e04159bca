using FendeVan.Clients.Quanedor.Core.Workflows.Common;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Coverages.Commands;
using ShortBus;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands
{
    ///<Summary>
    ///This command is used to update coverage based on sent information
    ///</Summary>
    public class UpdateCoverageCommand : IAsyncRequest<UpdateCoverageCommandResponse>
    {
        /// <Summary>
        /// Id of the selected coverage
        /// </Summary>
        public int EntityId { get; set; }

        /// <summary>
        /// Case idetifier 
        /// </summary>
        public int PolicyId { get; set; }

        /// <Summary>
        /// Property name
        /// </Summary>
        public string FieldName { get; set; }

        /// <Summary>
        /// A generic value which represents the new value of the targetted property
        /// </Summary>
        public object FieldValue { get; set; }

        /// <summary>
        /// Identifiant de la connexion SignalR envoyée dans la commande
        /// </summary>
        public string ConnectionId { get; set; } = "-1";

        /// <Summary>
        /// The fully qualified name of the modified field
        /// </Summary>
        public string ModelFieldName { get; set; }

        /// <summary>
        /// Backing field; stays null until read or set, so the getter can default it.
        /// </summary>
        private IEnumerable<string> _ModelFieldNames;
        /// <Summary>
        /// The fully qualified names of the modified fields
        /// </Summary>
        [System.Obsolete("ModifierProtection utilise UpdateCoverageCommand pour identifier les valeurs modifiées. Le service devrait être indépendant d'une commande du Core.")]
        public IEnumerable<string> ModelFieldNames
        {
            get
            {
                // When nothing was set, the list holds only ModelFieldName, which can itself be
                // null, giving a one-item list with null.
                if (_ModelFieldNames == null)
                {
                    // The default list is cached, so changing ModelFieldName after the first read
                    // does not change it.
                    _ModelFieldNames = new List<string> { ModelFieldName };
                }
                return _ModelFieldNames;
            }
            set
            {
                // Setting null brings back the one-item default on the next read.
                _ModelFieldNames = value;
            }
        }

        /// <Summary>
        /// Standard or Back-Off
        /// </Summary>
        public CommandActionType ActionType { get; set; }

        /// <Summary>
        /// Indique s'il faut effectuer les notifications
        /// </Summary>
        public bool EffectuerNotifications { get; set; }

        /// <summary>
        /// Full coverage state sent with the command, alongside the single changed field.
        /// </summary>
        public CoverageInformation Coverage { get; set; }
    }
}
