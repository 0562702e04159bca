/*
 * Renders a PDF by running an external command-line renderer on XML written to disk.
 * GenerateReport writes the XML to a uniquely named input file and launches the executable with
 * the input and output paths as arguments. It waits for the renderer by reading its standard
 * output to the end, then reads the produced PDF and deletes both files. Both constructors call
 * SetVariables, which derives the working folder and full executable path that GenerateReport
 * relies on. The byte-array overload decodes UTF-8 and delegates to the string overload.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Common.Logging;

namespace FendeVan.ReportingServices
{
    public class LocalReportService : IReportService
    {
        /// <summary>
        /// Relative path of the renderer, appended as-is to the assembly's directory by
        /// SetVariables.
        /// </summary>
        private readonly string executablePath;
        private const string EcrionCommandTemplate = "-fo \"{0}\" -pdf \"{1}\"";
        private const string InputFileTemplate = "{0}_input.xml";
        private const string OutputFileTemplate = "{0}_output.pdf";
        private string physicalExecutablePath;
        private string baseFolder;

        readonly ILog log = LogManager.GetCurrentClassLogger();

        public LocalReportService()
        {
            executablePath = ConfigurationManager.AppSettings["LocalReportService:executablePath"];

            SetVariables();
        }


        public LocalReportService(string executablePath)
        {
            this.executablePath = executablePath;

            SetVariables();
        }


        public async Task<byte[]> GenerateReport(string xml)
        {
            log.Info("Creating input and output file names...");
            // The "B" format wraps the GUID in braces, so each call gets its own pair of files,
            // such as {…}_input.xml and {…}_output.pdf, and concurrent calls don't collide.
            var fileName = Guid.NewGuid().ToString("B");
            string inputFile = string.Format("{0}{1}", baseFolder, string.Format(InputFileTemplate, fileName));
            string outputFile = string.Format("{0}{1}", baseFolder, string.Format(OutputFileTemplate, fileName));

            if (!Directory.Exists(baseFolder))
                Directory.CreateDirectory(baseFolder);

            //write input
            log.Info("Write input to inputFile ...");
            File.WriteAllText(inputFile, xml);

            //build process
            log.Info("Create process to run ecrion command ... ");

            log.Info("Ecrion command : " + string.Format(EcrionCommandTemplate, inputFile, outputFile));
            var renderProcess = new Process
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    FileName = physicalExecutablePath,
                    Arguments = string.Format(EcrionCommandTemplate, inputFile, outputFile),
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true
                }
            };

            //get report
            log.Info("Start rendering process ... ");
            renderProcess.Start();


            log.Info("Read output ... ");
            // ReadToEnd returns only once the renderer closes its output, which is what lets the
            // existence check below see the finished PDF.
            var result = renderProcess.StandardOutput.ReadToEnd();
            renderProcess.StandardOutput.DiscardBufferedData();
            renderProcess.StandardOutput.Close();
            renderProcess.Close();
            //debug
            log.Debug(result);
            
            //Verify report
            log.Info("Verify if outputFile exists ... ");
            // A missing output file means the renderer produced nothing, so callers get null
            // rather than an exception.
            if (!File.Exists(outputFile))
                return null;
            log.Info("Return generated report ... ");
            var report = File.ReadAllBytes(outputFile);

            log.Info("Clean up files ... ");
            File.Delete(inputFile);
            File.Delete(outputFile);

            log.Info("Report generated");
            
            return report;

        }

        public async Task<byte[]> GenerateReport(byte[] xmlData)
        {
            var xml = new UTF8Encoding().GetString(xmlData);
            return await GenerateReport(xml);
        }

        #region Private Methods

        private void SetVariables()
        {
            baseFolder = string.Format("{0}{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"\Equisoft\FendeVan\Reports\");
            physicalExecutablePath = string.Format("{0}{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase), executablePath).Replace(@"file:\", "");
        }

        #endregion
    }
}
