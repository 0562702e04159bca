/*
 * Lists extensions for Excel workbook, macro workbook, macro template and text files. Each value
 * includes its leading dot.
 */
namespace FendeVan.Clients.Quanedor.Core.Types
{
    public static partial class Constantes
    {
        public static class ExtensionFichier
        {
            public const string FichierExcel = ".xlsx";
            public const string FichierExcelMacro = ".xlsm";
            public const string FichierExcelTemplate = ".xltm";
            public const string FichierTexte = ".txt";
        }
    }  // Class
}
