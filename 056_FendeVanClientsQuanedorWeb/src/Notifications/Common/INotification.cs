/*
 * Contract that collects validation messages and exposes DummySignalR CallbackInfo entries through
 * a getter-only ListeCallback property.
 */
using System.Collections.Generic;
using DummySignalR = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public interface INotification
    {
        void AjouterMessagesValidation(List<ValidationMessage> listeMessage);
        ICollection<DummySignalR.CallbackInfo> ListeCallback { get; }
    }
}
