/*
 * Exigence in IExigencesReply with no IdentifiantAssure, so it belongs to no single insured.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IExigenceXPertGlobale
    {
        string CodeExigence { get; set; }
        string CodeAcord { get; set; }
        string TypeExigence { get; set; }
        bool ExigenceInterne { get; set; }
    }
}
