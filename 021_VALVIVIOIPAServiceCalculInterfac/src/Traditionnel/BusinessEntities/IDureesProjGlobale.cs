/*
 * Two int durations for the global projection, read through IProjectionGlobaleContext.Durees.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface IDureesProjGlobale
    {
        int FinProjectionIllustration { get; set; }

        int DureeEclipse { get; set; }
    }
}
