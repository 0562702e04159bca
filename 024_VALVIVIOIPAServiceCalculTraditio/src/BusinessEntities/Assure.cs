/*
 * Holds one insured person's rating inputs together with a set of decimal vectors. The scalar
 * properties are plain ints and decimals that are not checked here. Each List<decimal> property is
 * created empty by the constructor, so code that receives a new Assure can append values without
 * testing for null. CalculContext exposes a sequence of these objects through its Assures
 * property, and the commission workflows fill that property from the current coverage's data.
 */
using System.Collections.Generic;
using System.Diagnostics;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    /// <summary>
    /// DebuggerDisplay makes the debugger label each instance with its IDInsured value instead of
    /// the type name. For example, an instance whose IDInsured is "A1" shows as Assuré A1.
    /// </summary>
    [DebuggerDisplay("Assuré {IDInsured}")]
    public class Assure : IAssure
    {
        /// <summary>
        /// The constructor does not set this identifier, so it stays null until a caller assigns
        /// it.
        /// </summary>
        public string IDInsured { get; set; }
        /// <summary>
        /// Age and the integer codes that follow have no range checks here, and any of them left
        /// unset reads as 0.
        /// </summary>
        public int Age { get; set; }
        public int Sexe { get; set; }
        public int StatutFumeur { get; set; }
        public int CategorieTaux { get; set; }
        public int ClasseProfessionnelle { get; set; }
        /// <summary>
        /// Both surcharge values default to 0 and have no bounds enforced in this class.
        /// DureeSurprimeTemporaire is also 0 unless it is assigned.
        /// </summary>
        public decimal PourcentageSurprime { get; set; }
        public decimal MontantSurprimeTemporaire { get; set; }
        public int DureeSurprimeTemporaire { get; set; }
        public int InclusionCalculCommission { get; set; }

        /// <summary>
        /// The constructor replaces every vector from here through VecteurQx with an empty list.
        /// The setters stay public, so a caller can still assign null or point two instances at the
        /// same list.
        /// </summary>
        public System.Collections.Generic.List<decimal> TauxDePrimeAssure { get; set; }
        public System.Collections.Generic.List<decimal> TauxDePrimeAssureSansRabais { get; set; }
        public System.Collections.Generic.List<decimal> TauxDePrimeAssureBaseMG { get; set; }
        public System.Collections.Generic.List<decimal> TauxDePrimeAssureBaseAvecGRPD { get; set; }
        public System.Collections.Generic.List<decimal> TauxDePrimeAssureBaseAvecGMGE { get; set; }
        public System.Collections.Generic.List<decimal> TauxDePrimeAssureBaseAvecGAV { get; set; }
        public System.Collections.Generic.List<decimal> TauxAjustementDePrimeAssure { get; set; }
        public System.Collections.Generic.List<decimal> TauxAjustementDePrimeAssureSansRabais { get; set; }
        public System.Collections.Generic.List<decimal> TauxDePrimeAssureCie { get; set; }
        public System.Collections.Generic.List<decimal> TauxDeSurprimeAllegeAssure { get; set; }
        public System.Collections.Generic.List<decimal> TauxDeSurprimeAllegeAssureBaseMG { get; set; }
        public System.Collections.Generic.List<decimal> TauxDeSurprimeAllegeAssureBaseAvecGMGE { get; set; }
        public System.Collections.Generic.List<decimal> TauxDeSurprimeAllegeAssureBaseAvecGRPD { get; set; }
        public System.Collections.Generic.List<decimal> TauxDeSurprimeAllegeAssureBaseAvecGAV { get; set; }
        public System.Collections.Generic.List<decimal> VecteurQx { get; set; }
        /// <summary>
        /// FinProjectionFiscalite gets no value in the constructor, so it starts at 0.
        /// </summary>
        public int FinProjectionFiscalite { get; set; }

        /// <summary>
        /// Creates each list property so a new Assure never exposes a null vector. A vector added
        /// to the property block above but not here would start as null.
        /// </summary>
        public Assure()
        {
            TauxDePrimeAssure = new System.Collections.Generic.List<decimal>();
            TauxDePrimeAssureSansRabais = new System.Collections.Generic.List<decimal>();
            TauxDePrimeAssureBaseMG = new System.Collections.Generic.List<decimal>();
            TauxDePrimeAssureBaseAvecGRPD = new System.Collections.Generic.List<decimal>();
            TauxDePrimeAssureBaseAvecGMGE = new System.Collections.Generic.List<decimal>();
            TauxDePrimeAssureBaseAvecGAV = new System.Collections.Generic.List<decimal>();
            TauxAjustementDePrimeAssure = new System.Collections.Generic.List<decimal>();
            TauxAjustementDePrimeAssureSansRabais = new System.Collections.Generic.List<decimal>();
            TauxDePrimeAssureCie = new System.Collections.Generic.List<decimal>();
            TauxDeSurprimeAllegeAssure = new System.Collections.Generic.List<decimal>();
            TauxDeSurprimeAllegeAssureBaseMG = new System.Collections.Generic.List<decimal>();
            TauxDeSurprimeAllegeAssureBaseAvecGMGE = new System.Collections.Generic.List<decimal>();
            TauxDeSurprimeAllegeAssureBaseAvecGRPD = new System.Collections.Generic.List<decimal>();
            TauxDeSurprimeAllegeAssureBaseAvecGAV = new System.Collections.Generic.List<decimal>();
            VecteurQx = new System.Collections.Generic.List<decimal>();
        }
    }
}
