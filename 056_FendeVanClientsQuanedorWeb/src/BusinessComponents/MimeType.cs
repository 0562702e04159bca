/*
 * Maps a download file type to the MIME type sent with it. Excel and temporary files are refined
 * by the file name, so macro-enabled workbooks get their own type.
 */
using System;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class MimeType : IMimeType
    {
        public const string MimeTypePdf = "application/pdf";
        public const string MimeTypeExcel = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        public const string MimeTypeExcelXlsm = "application/vnd.ms-excel.sheet.macroEnabled.12";
        public string Obtenir(TypeFichierTelechargement typeFichier, string nomFichier)
        {
            string valeur;
            switch (typeFichier)
            {
                case TypeFichierTelechargement.Pdf:
                    valeur = MimeTypePdf;
                    break;
                case TypeFichierTelechargement.Excel:
                // The temporary files (ConceptsController) are the concept and comparison workbooks.
                case TypeFichierTelechargement.Temporaire:
                    valeur = ObtenirTypeExcel(nomFichier);
                    break;
                // Any other file type yields an empty string rather than an exception.
                default:
                    valeur = string.Empty;
                    break;
            }

            return valeur;
        }

        /// <summary>
        /// Virtual, so a subclass can change how Excel file names are classified.
        /// </summary>
        public virtual string ObtenirTypeExcel(String nomFichier)
        {
            // Null names and names not ending in .xlsm, ignoring case, fall back to the plain
            // spreadsheet type. "Rapport.XLSM" gives the macro-enabled type; "Rapport.xlsx" gives
            // the standard one.
            return nomFichier?.EndsWith(".xlsm", StringComparison.InvariantCultureIgnoreCase) == true ? MimeTypeExcelXlsm : MimeTypeExcel;
        }
    }
}
