namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    /// <summary>
    /// Informations de codes de plans
    /// </summary>
    public interface IInfoCodePlan
    {
        /// <summary>
        /// Raw plan code. CodePlanFormatte builds the full code from this value and the rate scale.
        /// </summary>
        string CodePlan { get; set; }
        /// <summary>
        /// Rate scale combined with CodePlan to build the formatted code.
        /// </summary>
        string Bareme { get; set; }

        /// <summary>
        /// Code de plan formaté complet en fonction du baréme et du type de code lettre ou numérique
        /// </summary>
        string CodePlanFormatte { get; }
    }
}
