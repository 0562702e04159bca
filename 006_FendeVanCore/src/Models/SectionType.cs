/*
 * Lists the section kinds; Products is 0 and so is the default value.
 */
namespace FendeVan.Core.Models
{
    public enum SectionType
    {
        Products,
        QuickLinks,
        SI,
        Client,
        EOS,
        UpdateSoftware
    }
}
