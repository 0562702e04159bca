/*
 * Per-insured exigence in IExigencesReply; it has the same members as IExigenceXPertGlobale plus
 * IdentifiantAssure.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IExigenceXPertAssure
    {
        string CodeExigence { get; set; }
        string CodeAcord { get; set; }
        string TypeExigence { get; set; }
        string IdentifiantAssure { get; set; }
        bool ExigenceInterne { get; set; }
    }
}
