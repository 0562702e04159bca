/*
 * Result of creating an IPAEntreprise: the CommandResponse message list plus the entity the
 * handler added, holding the values committed by its save.
 */
using Common.Logging;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using AddModel = FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class CreateIPAEntrepriseCommandResponse : CommandResponse
    {
        /// <summary>
        /// A public field, not a property, and null until the handler assigns it.
        /// </summary>
        public IPAEntreprise IPAEntreprise;
    }
}
