using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Infrastructure.Extensions;
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web.Hosting;

namespace FendeVan.Core.Engines.Charts
{
    /// <summary>
    /// Calls PhantomJS for each chart request
    /// </summary>
    public class HighchartsExecutable : IHighchartsGenerator
    {
        /// <summary>
        /// Executable path and script folder are passed in once; each Generate call starts a fresh
        /// PhantomJS process using them.
        /// </summary>
        private readonly string _phantomJsPath;
        private readonly string _scriptsPath;

        /// <summary>
        /// Assign built in Highcharts provided script to call for executible
        /// </summary>
        private string phantomjsCommandLine = "'{0}' -infile '{1}' -outfile '{2}' -constr Chart -globaloptions {3}";

        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="phantomJsPath"></param>
        /// <param name="scriptsPath"></param>
        public HighchartsExecutable(string phantomJsPath, string scriptsPath)
        {
            _phantomJsPath = phantomJsPath;
            _scriptsPath = scriptsPath;
        }

        /// <summary>
        /// Executes PhantomJS executable with specified arguments
        /// </summary>
        /// <param name="inputFilePath"></param>
        /// <param name="outputFilePath"></param>
        /// <returns></returns>
        private bool Execute(string inputFilePath, string outputFilePath, string globalOptionFilePath, string highchartsConvertFileName)
        {
            using (Process p = new Process())
            {
                var startInfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    FileName = _phantomJsPath,
                    Arguments = string.Format(phantomjsCommandLine,
                        Path.Combine(_scriptsPath, highchartsConvertFileName),
                        inputFilePath, outputFilePath, globalOptionFilePath)
                };

                var watch = new Stopwatch();
                watch.Start();
                _log.InfoFormat("Executing {0} {1}", startInfo.FileName, startInfo.Arguments);

                p.StartInfo = startInfo;
                try
                {
                    p.Start();
                    // The priority can only be set after Start, because the process handle exists
                    // only then.
                    p.PriorityClass = ProcessPriorityClass.BelowNormal; // Don't want this consuming too much IO
                    // Standard output and standard error are read at the same time, while this
                    // thread waits, so a full redirected pipe cannot block the child.
                    var standardOutputTask = p.StandardOutput.ReadToEndAsync();
                    var standardErrorTask = p.StandardError.ReadToEndAsync();

                    // The 30 second timeout covers the whole run; on timeout the child is killed
                    // and a TimeoutException falls into the catch below and yields false.
                    if (!p.WaitForExit((int)TimeSpan.FromSeconds(30).TotalMilliseconds))
                    {
                        p.Kill();
                        throw new TimeoutException();
                    }

                    var standardOutput = standardOutputTask.Result;
                    var standardError = standardErrorTask.Result;

                    _log.Info(standardOutput);
                    // Any text on standard error counts as failure, even if an output file was
                    // written.
                    if (!string.IsNullOrWhiteSpace(standardError))
                    {
                        _log.ErrorFormat("Execution failed with the following message {0}", standardError);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e);
                    return false;
                }
                finally
                {
                    watch.Stop();
                    _log.InfoFormat("Excution finished in {0} milliseconds", watch.ElapsedMilliseconds);
                }

                return true;
            }
        }

        /// <summary>
        /// Cleans up temp input and output files
        /// </summary>
        /// <param name="inputFile"></param>
        /// <param name="outputFile"></param>
        private void CleanUp(string inputFile, string outputFile, string globalOptionsFile)
        {
            // Each delete is tried on its own so that one failing file does not leave the others
            // behind; File.Delete does not throw for a missing file.
            _log.Debug("Cleaning temp files...");
            // Input file
            try { File.Delete(inputFile); }
            catch (Exception e) { _log.Error("Failed to delete input file", e); }

            // Output file
            try { File.Delete(outputFile); }
            catch (Exception e) { _log.Error("Failed to delete output file", e); }

            // Global option file
            try { File.Delete(globalOptionsFile); }
            catch (Exception e) { _log.Error("Failed to global option file", e); }

            _log.Debug("Cleaning done.");
        }

        /// <summary>
        /// Interface implementation
        /// </summary>
        /// <param name="chartOptions"></param>
        /// <param name="highchartsConvertFileName"></param>
        /// <param name="graphicFormat"></param>
        /// <returns></returns>
        public string Generate(string chartOptions, string globalOptions, string highchartsConvertFileName = "highcharts-convert.js", 
            GraphicFormat graphicFormat = GraphicFormat.SVG)
        {
            // A new GUID per call keeps file names unique in the shared temp folder, so concurrent
            // calls do not overwrite each other's input, output or options files.
            var inputPath = Path.GetTempPath();
            var generatedId = Guid.NewGuid().ToString();

            var inputFilename = $"input_{generatedId}.json";
            var outputFilename = $"output_{generatedId}.{graphicFormat.ToGraphicFormat()}";
            var globalOptionFilename = $"callback_{generatedId}.json";

            var inputFile = Path.Combine(inputPath, inputFilename);
            var outputFile = Path.Combine(inputPath, outputFilename);
            var globalOptionFile = Path.Combine(inputPath, globalOptionFilename);

            _log.InfoFormat("Writing options to {0}", inputFile);
            _log.DebugFormat("ChartOptions are the following {0}", chartOptions);

            File.WriteAllText(inputFile, chartOptions);
            File.WriteAllText(globalOptionFile, globalOptions);

            // On execution failure an empty string is returned before CleanUp runs, so that call's
            // temp files stay on disk.
            if (!Execute(inputFile, outputFile, globalOptionFile, highchartsConvertFileName))
                return "";

            var result = "";
            // A missing output file also returns an empty string, but here the temp files are
            // still cleaned up.
            if (File.Exists(outputFile))
            {
                if(graphicFormat == GraphicFormat.SVG)
                {
                    result = File.ReadAllText(outputFile);

                    // PhantomJS doesn't handle these properly, &nbsp; converting to an actual space
                    result = result.Replace("&nbsp;", " ");
                }
                else
                {
                    // PNG output is binary, so it is returned as base64 text, unlike SVG which is
                    // returned as the file content.
                    result = Convert.ToBase64String(File.ReadAllBytes(outputFile));
                }
            }
            else
                _log.ErrorFormat("Chart file {0} was not found after generation!", outputFile);

            CleanUp(inputFile, outputFile, globalOptionFile);

            return result;
        }
    }
}
