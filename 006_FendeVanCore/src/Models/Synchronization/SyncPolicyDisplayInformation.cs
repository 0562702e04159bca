namespace FendeVan.Core.Models.Synchronization
{
    /// <summary>
    ///     Class designed to hold system information about policy used for displaying in All New/Changed/deleted Policies list on Synchronization dialog window
    /// </summary>
    public class SyncPolicyDisplayInformation
    {
        /// <summary>
        ///     Policy name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Policy product code
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// First and last name shown with the policy in the synchronization list. These are plain
        /// strings with no validation.
        /// </summary>
        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
