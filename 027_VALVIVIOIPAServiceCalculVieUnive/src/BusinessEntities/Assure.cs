/*
 * Holds one insured's profile (age, sex, smoker status, rate category, PourcentageSurprime and
 * temporary surprime amount and duration) with the rate vectors and projection ends computed for
 * that insured.
 */
using System.Collections.Generic;
using System.Diagnostics;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// The debugger labels each instance by its IDInsured.
    /// </summary>
    [DebuggerDisplay("Assuré {IDInsured}")]
    public class Assure : IAssure
    {
        public string IDInsured { get; set; }

        public int Age { get; set; }

        public int Sexe { get; set; }

        public int StatutFumeur { get; set; }
        public int CategorieTaux { get; set; }

        public decimal PourcentageSurprime { get; set; }

        public decimal MontantSurprimeTemporaire { get; set; }

        public int DureeSurprimeTemporaire { get; set; }

        public List<decimal> TauxDePrimeAssureVU { get; set; }

        public List<decimal> TauxDeSurprimeAllegeAssureVU { get; set; }

        public List<decimal> VecteurQxVU { get; set; }

        public int FinProjectionFiscaliteVU { get; set; }

        public int FinProjectionFiscalitePourReservePTEVU { get; set; }

        /// <summary>
        /// The three vectors start empty, so a new instance never exposes null; the setters can
        /// still assign null later.
        /// </summary>
        public Assure()
        {
            TauxDePrimeAssureVU = new List<decimal>();
            TauxDeSurprimeAllegeAssureVU = new List<decimal>();
            VecteurQxVU = new List<decimal>();
        }
    }
}
