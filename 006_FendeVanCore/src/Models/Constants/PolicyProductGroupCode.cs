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
        AnnuityGroup = 7,
        // for the web (056): groups its notification bindings name; values chosen where nothing tells them.
        IPA = 8,
        GroupT = 9,
        Wealth = 10
    }
}
