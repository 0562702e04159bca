/*
 * Identifies a protection and its policy product code for replacing the insured on options.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IOptionRemplacerAssureRequete
    {
        int ProtectionId { get; set; }
        string PolicyProductCode { get; set; }
    }
}
