using System;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities.ExigencesIPA
{
    /// <summary>
    /// One selected requirement, keyed by its ACORD code, with its display order and the insured it
    /// belongs to.
    /// </summary>
    public class ExigencesSelection
    {
        public int CodeAcord { get; set; }

        public int OrdreTri { get; set; }

        // Id de l'assuré au sein d'une requête. Par ex. "id_assure_1"
        public string IdentifiantAssure { get; set; }
    }

    public class GrilleParAssure
    {
        // Id de l'assuré au sein d'une requête. Par ex. "id_assure_1"
        public string IdAssure { get; set; }
        public List<GrilleParType> GrilleType { get; set; }
    }

    public class GrilleParType
    {
        public string Type { get; set; }
        public string IndPreferentiel { get; set; }
        /// <summary>
        /// Amount stored as double, so sums may pick up binary rounding.
        /// </summary>
        public double Montant { get; set; }
    }

    /// <summary>
    /// Maps ACORD requirement codes to display order; lower values are listed first.
    /// </summary>
    public class OrdreTriExigences
    {
        /// <summary>
        /// Codes 860 and 1037430302 share order 150, so their relative order depends on the sort
        /// that uses these values.
        /// </summary>
        static Dictionary<int, int> _Tri = new Dictionary<int, int>
        {
            {143, 10},
            {10, 20},
            {2, 30},
            {5, 40},
            {13, 50},
            {14, 60},
            {840, 70},
            {147, 80},
            {139, 90},
            {144, 100},
            {231, 110},
            {697, 120},
            {117, 130},
            {1037423103, 140},
            {860, 150},
            {1037430302, 150},
            {1037423101, 160}
        };

        /// <summary>
        /// Permet d'obtenir l'ordre de tri de l'exigence selon les représentations Quanedor.
        /// </summary>
        /// <returns>L'ordre de présentation suivant les représentations Quanedor (valeur par défaut 9999)</returns>
        public static int OrdreObtenirTri(int codeAcord)
        {
            // Unknown codes get 9999 and therefore sort after every mapped code.
            int ordreTri = 9999;
            if (_Tri.ContainsKey(codeAcord))
            {
                ordreTri = _Tri[codeAcord];
            }
            return ordreTri;
        }
    }

    public class RetourExigencesIPA
    {
        public List<ExigencesSelection> ExigencesIPA { get; set; }

        public List<GrilleParAssure> GrillesParAssure { get; set; }
    }
}
