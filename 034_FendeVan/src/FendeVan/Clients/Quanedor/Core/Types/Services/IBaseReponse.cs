/*
 * Defines a response contract carrying two settable sequences: messages and notifications returned
 * alongside a result.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Types.Services
{
    public interface IBaseReponse
    {
        IEnumerable<Message> Messages { get; set; }
        IEnumerable<INotification> Notifications { get; set; }
    }
}
