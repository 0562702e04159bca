using VALVIVIO.IPA.Service.Garantie.Entities;

namespace VALVIVIO.IPA.Service.Garantie.BusinessWorkflow
{
    /// <summary>
    /// Reduces an illustration to a single equivalent insured.
    /// </summary>
    public interface IAgeEquivalent
    {
        AssureEquivalent ObtenirAgeEquivalent(Illustration infosIllustration);
    }
}
