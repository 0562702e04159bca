/*
 * Declares a financial centre's identity: a numeric id, a name and a centre code.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public interface ICentreFinancier
    {
        int Id { get; set; }
        string Nom { get; set; }
        string CodeCentreFinancier { get; set; }
        
    }
}
