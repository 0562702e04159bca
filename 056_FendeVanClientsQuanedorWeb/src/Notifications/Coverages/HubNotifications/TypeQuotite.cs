namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Categories of a protection whose name the insured handler compares with the category code;
    /// CI is the critical illness category.
    /// </summary>
    public enum TypeQuotite
    {
        CI = 1
    }
}
