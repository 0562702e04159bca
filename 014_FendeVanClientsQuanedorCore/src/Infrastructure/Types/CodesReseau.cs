using System;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Types
{
    /// <summary>
    /// The codes are strings, so a comparison against one is an ordinal string comparison, not a
    /// numeric one. For example, "04" would not equal ReseauSFL.
    /// </summary>
    public static class CodesReseau
    {
        //CODE-QUALITY: Utilisation de const au lieu de enum pour avoir un code plus maintenable
        //              Enum: Besoin d'être parser avec int.Parse(PolicyCarrier.ReseauAucun)
        //              const: Peut être utilisé directement
        public const string ReseauAucun = "0";
        public const string ReseauPublic = "1";
        public const string ReseauReprésentantAutonome = "2";
        /// <summary>
        /// The codes skip 3 and 8. These values are not a contiguous range.
        /// </summary>
        public const string ReseauSFL = "4";
        public const string ReseauDFSIN = "5";
        public const string ReseauDFSI = "6";
        public const string ReseauStateFarm = "7";
        public const string ReseauCaissassurance = "9";
    }
}
