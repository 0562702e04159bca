/*
 * An insured's exigence entry in IObtenirExigencesReply; unlike the XPert exigence types,
 * CodeAcord here is an int.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IExigenceDeSelection
    {
        string CodeExigence { get; set; }
        int CodeAcord { get; set; }
        string IdentifiantAssure { get; set; }
    }
}
