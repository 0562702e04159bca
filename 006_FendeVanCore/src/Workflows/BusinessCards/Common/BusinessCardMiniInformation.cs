/*
 * Minimal business-card summary: the id, flags for the default and current card, and the holder's
 * first and last names.
 */
namespace FendeVan.Core.Workflows.BusinessCards.Common
{
    public class BusinessCardMiniInformation
    {
        public int BusinessCardId { get; set; }

        public bool DefaultCard { get; set; }        

        public bool CurrentCard { get; set; }
        
        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
