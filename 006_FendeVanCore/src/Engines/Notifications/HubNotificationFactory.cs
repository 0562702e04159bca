using System.Collections.Generic;
using System.Text;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using Ninject;
using Ninject.Extensions.ChildKernel;

namespace FendeVan.Core.Engines.Notifications
{
    /// <summary>
    /// Uses the Service Locator pattern to Locate and Bootstrap a Notification Object Instance
    /// Based on the concept of Elements. The best source for understanding Elements is in the
    /// Documentation Folder of this project.
    /// 
    /// For Elements to work properly, all dependencies must be resolved at run-time, instead of
    /// resolving dependencies at build-time. For instance, if you are writing Workflows on the
    /// OFX Domain for a particular product, you might think the core should not be aware of your
    /// development work. Furthermore, a developer working on an unrelated product should not
    /// need to rebuild their Notification if you release your Notification Object Instance, nor vice-versa.
    /// 
    /// You can create your products fully independant of eachother using Elements, using Locators
    /// such as this one, and by extending functionality of certain interfaces such as HubNotification.
    /// </summary>
    public class HubNotificationFactory : IHubNotificationFactory
    {
        /// <summary>
        /// Lookups try this kernel first, then the child kernel, so a binding here overrides one of
        /// the same name in the child kernel.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IChildKernel _hubNotificationChildKernel;

        /// <summary>
        /// The child kernel is fetched by the name "HubNotificationChildKernel" from the root
        /// kernel at construction, not on each lookup.
        /// </summary>
        public HubNotificationFactory(IKernel kernel, IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
            _hubNotificationChildKernel = kernel.TryGet<IChildKernel>("HubNotificationChildKernel");
        }

        /// <summary>
        /// Returns a HubNotification
        /// </summary>
        /// <typeparam name="T">HubNotification Type</typeparam>
        /// <param name="name"></param>
        /// <param name="policyProductGroupCode">Policy Product Group Code of the HubNotification>
        /// <param name="productCode">Product Code of the HubNotification>
        /// <returns></returns>
        public IHubNotification<T> GetHubNotification<T>(string name, string policyProductGroupCode = null, string productCode = null)
        {            
            IHubNotification<T> hubNotification = null;

            // An empty or null product code skips the product-specific keys entirely.
            if (!string.IsNullOrEmpty(productCode))
            {
                hubNotification = _fendeVanKernel.TryGet<IHubNotification<T>>(GetHubNotificationName(name, productCode));
                if (hubNotification != null)
                    return hubNotification;

                hubNotification = _hubNotificationChildKernel.TryGet<IHubNotification<T>>(GetHubNotificationName(name, productCode));
                if (hubNotification != null)
                    return hubNotification;
            }

            // The group code is passed in the product-code slot, so the key is built the same way,
            // e.g. "GRP_Update".
            if (!string.IsNullOrEmpty(policyProductGroupCode))
            {
                hubNotification = _fendeVanKernel.TryGet<IHubNotification<T>>(GetHubNotificationName(name, policyProductGroupCode));
                if (hubNotification != null)
                    return hubNotification;

                hubNotification = _hubNotificationChildKernel.TryGet<IHubNotification<T>>(GetHubNotificationName(name, policyProductGroupCode));
                if (hubNotification != null)
                    return hubNotification;
            }

            // Fallback key is the bare name, e.g. "Update", with no prefix.
            hubNotification = _fendeVanKernel.TryGet<IHubNotification<T>>(GetHubNotificationName(name));
            if (hubNotification != null)
                return hubNotification;
            
            hubNotification = _hubNotificationChildKernel.TryGet<IHubNotification<T>>(GetHubNotificationName(name));
            if (hubNotification != null)
                return hubNotification;

            return null;
        }

        /// <summary>
        /// Returns a HubNotification
        /// </summary>
        /// <typeparam name="T">HubNotification Type</typeparam>
        /// <param name="name"></param>
        /// <param name="policyProductGroupCode">Policy Product Group Code of the HubNotification>
        /// <param name="productCode">Product Code of the HubNotification>
        /// <returns></returns>
        public IHubNotification<T> GetHubNotification<T>(string name, PolicyProductGroupCode? policyProductGroupCode, string productCode = null)
        {
            // Turns the enum into its name so both overloads build identical keys.
            return GetHubNotification<T>(name, policyProductGroupCode?.ToString(), productCode);
        }

        /// <summary>
        /// Gets all HubNotification for Name Parameter
        /// </summary>
        /// <typeparam name="T">HubNotification Type</typeparam>
        /// <param name="name">HubNotification Action Type ex. "Update"</param>
        /// <returns></returns>
        public IEnumerable<IHubNotification<T>> GetHubNotifications<T>(string name)
        {
            return _hubNotificationChildKernel.GetAll<IHubNotification<T>>(GetHubNotificationName(name));
        }

        /// <summary>
        /// Gets all HubNotification for Name and PolicyProductCode Parameters
        /// </summary>
        /// <typeparam name="T">HubNotification Type</typeparam>
        /// <param name="name">HubNotification Action Type ex. "Update"</param>
        /// <param name="policyProductCode">Policy Product Code of the Notification</param>
        /// <returns></returns>
        public IEnumerable<IHubNotification<T>> GetHubNotifications<T>(string name, string policyProductCode)
        {
            // Only the child kernel is searched.
            return _hubNotificationChildKernel.GetAll<IHubNotification<T>>(GetHubNotificationName(name, policyProductCode));
        }

        /// <summary>
        /// Gets all HubNotification for Name and PolicyProductCode Parameters
        /// </summary>
        /// <typeparam name="T">HubNotification Type</typeparam>
        /// <param name="name">HubNotification Action Type ex. "Update"</param>
        /// <param name="policyProductGroupCode">Policy Product Code of the Notification</param>
        /// <returns></returns>
        public IEnumerable<IHubNotification<T>> GetHubNotifications<T>(string name, PolicyProductGroupCode? policyProductGroupCode)
        {
            // Null is passed for the product code so the enum's name is used as the prefix.
            return _hubNotificationChildKernel.GetAll<IHubNotification<T>>(GetHubNotificationName(name, null, policyProductGroupCode));
        }

        /// <summary>
        /// Builds the Key to Get a HubNotification Object Instance
        /// </summary>
        /// <param name="name">HubNotification name, ex. "Update"</param>
        /// <returns>Notification Name</returns>
        private string GetHubNotificationName(string name, string policyProductCode = null, PolicyProductGroupCode? policyProductGroupCode = null)            
        {
            StringBuilder sb = new StringBuilder();

            // A whitespace-only code counts as absent here, while the callers above only skip null
            // or empty.
            if (!string.IsNullOrWhiteSpace(policyProductCode))
                sb.AppendFormat("{0}", policyProductCode);
            else if (policyProductGroupCode != null)
                sb.AppendFormat("{0}", policyProductGroupCode.Value);

            sb.AppendFormat("{0}{1}", sb.Length > 0 ? "_" : string.Empty, name);

            return sb.ToString();
        }
    }
}
