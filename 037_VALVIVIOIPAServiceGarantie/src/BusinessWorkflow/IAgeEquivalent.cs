
namespace VALVIVIO.IPA.Service.Garantie.BusinessWorkflow
{
    using VALVIVIO.IPA.Service.Garantie.Entities;  // inside: VALVIVIO.IPA.Service.Illustration (a namespace) would hide Entities.Illustration
    /// <summary>
    /// Reduces an illustration to a single equivalent insured.
    /// </summary>
    public interface IAgeEquivalent
    {
        AssureEquivalent ObtenirAgeEquivalent(Illustration infosIllustration);
    }
}
