using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity
{
    /// <summary>
    /// Platform limits on the number of coverages and insureds; each limit is paired with a flag
    /// telling whether it is reached.
    /// </summary>
    public class Limites : ILimites
    {
        /// <summary>
        /// Nbres maximales de protection autorisé par code de plateforme
        /// </summary>
        /// <value>
        /// The nbr maximum protection.
        /// </value>
        public int NbrMaximumProtection { get; set; }

        /// <summary>
        ///  Est-ce que le nbre maximum de protection est atteint ?
        /// </summary>
        /// <value>
        /// <c>true</c> if [nbr maximum protection atteint]; otherwise, <c>false</c>.
        /// </value>
        public bool NbrMaximumProtectionAtteint { get; set; }

        /// <summary>
        ///  Nbres minimales de protection autorisé par code de plateforme
        /// </summary>
        public int NbrMinimumProtection { get; set; }

        /// <summary>
        /// Est-ce que le nbre minimum de protection est atteint ?
        /// </summary>
        /// <value>
        /// <c>true</c> if [nbr minimum protection atteint]; otherwise, <c>false</c>.
        /// </value>
        public bool NbrMinimumProtectionAtteint { get; set; }

        /// <summary>
        /// Nbre d'assuré maximum autorisé par code de plateforme
        /// </summary>
        /// <value>
        /// The nbre insure maximum.
        /// </value>
        public int NbreAssureMax { get; set; }

        /// <summary>
        /// Est-ce que le nbre maximum d'assuré a été atteint ?
        /// </summary>
        /// <value>
        /// <c>true</c> if [nbre insure maximum atteint]; otherwise, <c>false</c>.
        /// </value>
        public bool NbreAssureMaxAtteint { get; set; }

        /// <summary>
        /// Nbre d'assuré minimum autorisé par code de plateforme
        /// </summary>
        /// <value>
        /// The nbre insure minimum.
        /// </value>
        public int NbreAssureMin { get; set; }

        /// <summary>
        /// Est-ce que le nbre minimum d'assuré a été atteint ?
        /// </summary>
        /// <value>
        /// <c>true</c> if [nbre insure minimum atteint]; otherwise, <c>false</c>.
        /// </value>
        public bool NbreAssureMinAtteint { get; set; }
    }
}
