/*
 * Holds the return-code and sex enumerations, plus string constants for product names.
 */
namespace VALVIVIO.IPA.Service.Garantie.Types
{
    #region Classes hors PdS

    public class Enums
    {
        public enum CodeRetour
        {
            AucuneErreur = 0,
            ErreurPresente = 1,
        }

        public enum Sexe
        {
            /// <summary>
            /// The query handler casts the incoming integer Sexe directly to this enum, so requests
            /// carry 1 for Homme and 2 for Femme.
            /// </summary>
            Homme = 1,
            Femme = 2,
        }
    }

    public class Produit
    {
        public const string T100 = "T100";
        public const string VIE_10 = "VIE10";
        public const string VIE_15 = "VIE15";
        public const string VIE_20 = "VIE20";
        public const string VIE_65 = "VIE65";
        public const string VIE_ENTIERE = "VIE_ENTIERE";
        public const string VIE_T100 = "VT00";
    }
    #endregion Classes hors PdS

}
