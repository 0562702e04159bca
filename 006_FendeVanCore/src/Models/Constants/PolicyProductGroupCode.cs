namespace FendeVan.Core.Models.Constants
{
    public enum PolicyProductGroupCode
    {
        /// <summary>
        /// This value picks the mediator in IPolicySpecificMediatorHelper.
        /// </summary>
        UniversalLifeGroup = 1,
        TermGroup = 2,
        TalbeRio = 3,
        HealthGroup = 4,
        WholeLifeGroup = 5,
        CriticalIllnessGroup = 6,
        AnnuityGroup = 7
    }
}
