/*
 * Plain data carrier for a financial centre: numeric id, name and its code.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class CentreFinancier : Interface.BusinessEntity.ICentreFinancier
    {
        public int Id { get; set; }

        public string Nom { get; set; }

        public string CodeCentreFinancier { get; set; }
    }
}
