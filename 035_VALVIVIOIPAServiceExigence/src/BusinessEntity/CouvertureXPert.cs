using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Classe de couverture
    /// Promesse
    /// </summary>
    public class CouvertureXPert : ICouvertureXPert
    {
        /// <summary>
        /// CategorieProtection
        /// </summary>
        public string CategorieProtection { get; set; }

        /// <summary>
        /// CodePlan
        /// </summary>
        public string CodePlan { get; set; }

        /// <summary>
        /// IndicateurPreferentiel
        /// </summary>
        public string IndicateurPreferentiel { get; set; }

        /// <summary>
        /// MontantCouvertureEquivalent
        /// </summary>
        public double MontantCouvertureEquivalent { get; set; }

        /// <summary>
        /// TypeDemande
        /// </summary>
        public string TypeDemande { get; set; }

        /// <summary>
        /// FamilleProtection
        /// </summary>
        public int FamilleProtection { get; set; }
    }
}
