/*
 * Renders an XSL-FO document to PDF by running a locally installed desktop engine executable on
 * temporary files. A static constructor reads the engine folder once from the machine registry.
 * Each GenerateReport call writes the XML to a temp file, optionally adds PDF permission and
 * random owner password arguments, runs the engine to completion, reads back the output file and
 * always deletes both temp files.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Microsoft.Win32;
using FendeVan.ReportingServices;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Rapport
{
    public class LocalReportService : IReportService
    {
        private const int LONGUEUR_MOT_PASSE = 10;
        private readonly IGenerateurMotDePasse _generateurMotDePasse;

        /// <summary>
        /// Stays null when the registry key or its InstallPath value is missing, in which case
        /// building the engine path in GenerateReport throws ArgumentNullException.
        /// </summary>
        private static string _cheminEcrionLocal;

        static LocalReportService()
        {
            using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quanedor\Illustration"))
            {
                if (reg != null)
                {
                    object val = reg.GetValue("InstallPath");
                    if (val != null)
                    {
                        _cheminEcrionLocal = Path.Combine(val as string, "XFEngineDesktop");
                    }
                }
            }
        }

        public LocalReportService(IGenerateurMotDePasse generateurMotDePasse)
        {
            _generateurMotDePasse = generateurMotDePasse;
        }

        public async Task<byte[]> GenerateReport(byte[] xmlData)
        {
            // Decodes the bytes as UTF-8 and delegates to the string overload, which does all the
            // work.
            return await GenerateReport(new UTF8Encoding().GetString(xmlData));
        }

        public async Task<byte[]> GenerateReport(string xml)
        {
            // creer un fichier temporaire avec le contenu XSL-FO
            string inputFile = Path.GetTempFileName();
            string outputFile = Path.GetTempFileName();

            try
            {
                File.WriteAllText(inputFile, xml);

                string parametres = string.Empty;

                // Read from the current HTTP request's items, so HttpContext.Current must be set;
                // a missing entry counts as false, which restricts the PDF.
                bool laisserPDFModifiable = (bool?)HttpContext.Current.Items["LaisserPDFModifiable"] ?? false;
                if (!laisserPDFModifiable)
                {
                    // The owner password is generated per call and not kept anywhere, so only the
                    // listed copy and print permissions apply to readers.
                    parametres = string.Format(@"-parameters:""pdfpermissions=ALLOWCOPY,ALLOWDEGRADEDPRINTING,ALLOWPRINTING,ALLOWPRINTING;pdfownerpassword={0}""", _generateurMotDePasse.Generer(LONGUEUR_MOT_PASSE));
                }

                // executer le moteur ecrion pour generer le PDF final
                var process = new System.Diagnostics.Process
                {
                    StartInfo =
                    {
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        FileName = Path.Combine(_cheminEcrionLocal, "XFDesktopEngine.exe"),
                        Arguments = string.Format(@"-fo ""{0}"" -pdf ""{1}"" {2}", inputFile, outputFile, parametres),
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                        CreateNoWindow = true
                    }
                };
                process.Start();
                // Draining redirected output before WaitForExit keeps the engine from blocking on
                // a full output pipe.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                process.StandardOutput.DiscardBufferedData();
                process.StandardOutput.Close();
                process.Close();

                // retourner le contenu du PDF généré
                return File.ReadAllBytes(outputFile);
            }
            finally
            {
                // effacer les fichiers temporaires
                File.Delete(inputFile);
                File.Delete(outputFile);
            }
        }
    }
}
