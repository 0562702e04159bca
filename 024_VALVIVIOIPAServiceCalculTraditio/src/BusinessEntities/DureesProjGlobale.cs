using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    /// <summary>
    /// contient les durée de projection spécifique au globales
    /// </summary>
    public  class DureesProjGlobale : IDureesProjGlobale
    {
        /// <summary>
        /// Holds the whole-illustration projection end and the eclipse duration shared by the
        /// global projection.
        /// </summary>
        public int FinProjectionIllustration { get; set; }
        public int DureeEclipse { get; set; }
    }
}
