/*
 * Contract that looks up hub notifications by name, either a single one or every match. The lookup
 * can be narrowed by product group code or product code. The product group can be given as a
 * string or as the nullable PolicyProductGroupCode enum.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Notifications
{
    public interface IHubNotificationFactory : ITransientDependency
    {
        IHubNotification<T> GetHubNotification<T>(string name, string policyProductGroupCode = null,
            string productCode = null);
        IHubNotification<T> GetHubNotification<T>(string name, PolicyProductGroupCode? policyProductGroupCode,
            string productCode = null);
        IEnumerable<IHubNotification<T>> GetHubNotifications<T>(string name);
        /// <summary>
        /// This name-and-code overload takes a policy product code, not a group code.
        /// </summary>
        IEnumerable<IHubNotification<T>> GetHubNotifications<T>(string name, string policyProductCode);
        IEnumerable<IHubNotification<T>> GetHubNotifications<T>(string name, PolicyProductGroupCode? policyProductGroupCode);
    }
}
