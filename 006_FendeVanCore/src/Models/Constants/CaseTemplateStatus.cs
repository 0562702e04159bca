/*
 * A case template is either a draft (1) or published (2).
 */
namespace FendeVan.Core.Models.Constants
{
    public enum CaseTemplateStatus
    {
        Draft = 1,
        Published = 2,
    }
}
