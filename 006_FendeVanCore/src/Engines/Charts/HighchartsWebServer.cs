/*
 * Builds Highcharts charts by posting options to a PhantomJS process that runs as an HTTP server
 * on 127.0.0.1. Generate starts that process on its first call, and Stop or Dispose kills it.
 * _started and _serverProcess are shared between Start, Generate and Stop, and Start returns early
 * once _started is set. Generate returns SVG text for SVG and Base64 of the response bytes for any
 * other format. It returns an empty string on any request failure.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Infrastructure.Extensions;
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Web.Hosting;

namespace FendeVan.Core.Engines.Charts
{
    public class HighchartsWebServer : IHighchartsGenerator, IDisposable
    {
        private readonly string _phantomJsPath;
        private readonly string _scriptsPath;
        /// <summary>
        /// The same value goes into the server's command line and into the address Generate posts
        /// to, so both always agree; the two-argument constructor uses "3003".
        /// </summary>
        private readonly string _port;

        /// <summary>
        /// Assign built in Highcharts provided script to call for web server
        /// </summary>
        private const string phantomjsCommandLineArguments = "'{0}' -host 127.0.0.1 -port {1}";

        /// <summary>
        /// Set only after Process.Start succeeds and cleared by Stop. Being volatile means a write
        /// on one thread is seen by reads on other threads.
        /// </summary>
        private volatile bool _started;
        private Process _serverProcess;

        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="phantomJsPath"></param>
        /// <param name="scriptsPath"></param>
        public HighchartsWebServer(string phantomJsPath, string scriptsPath)
            : this(phantomJsPath, scriptsPath, "3003")
        {

        }

        public HighchartsWebServer(string phantomJsPath, string scriptsPath, string port)
        {
            _phantomJsPath = phantomJsPath;
            _scriptsPath = scriptsPath;
            _port = port;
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
            // The convert script name only counts when this call starts the server; later calls
            // reuse the running process whatever name they pass.
            if (!_started)
                Start(highchartsConvertFileName);

            var httpClient = new HttpClient();
            var type = graphicFormat.ToString();
            // The script reads the infile, constr, type and globaloptions fields. chartOptions and
            // globalOptions are placed verbatim between the JSON quotes, and type takes the
            // ToGraphicFormat text rather than the enum name.
            HttpContent content = new StringContent($"{{\"infile\":\"{chartOptions}\",\"constr\":\"Chart\",\"type\":\"{graphicFormat.ToGraphicFormat()}\",\"globaloptions\": \"{globalOptions}\" }}");
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var watch = new Stopwatch();
            watch.Start();
            _log.Info("Calling PhantomJS Highcharts server ...");

            string result;
            try
            {
                var serverAddress = $"http://127.0.0.1:{_port}/";
                var task = httpClient.PostAsync(serverAddress, content); // Request
                // Blocks until the response arrives; a connection failure surfaces as an
                // AggregateException, which the catch below turns into "".
                task.Wait();
                // A non-success status throws HttpRequestException, which also ends in the catch
                // and yields "".
                task.Result.EnsureSuccessStatusCode();

                // Every format other than SVG is read as raw bytes and Base64-encoded.
                if (graphicFormat == GraphicFormat.SVG)
                {
                    // SVG result
                    result = task.Result.Content.ReadAsStringAsync().Result;

                    // PhantomJS doesn't handle these properly, &nbsp; converting to an actual space
                    result = result.Replace("&nbsp;", " ");
                }
                else
                {
                    // PNG 
                    result = Convert.ToBase64String(task.Result.Content.ReadAsByteArrayAsync().Result);
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
                return "";
            }
            finally
            {
                watch.Stop();
                _log.InfoFormat("Call complete in {0} milliseconds", watch.ElapsedMilliseconds);
            }
            return result;
        }

        /// <summary>
        /// Starts headless server that will listen to incoming requests
        /// </summary>
        public bool Start(string highchartsConvertFileName = "highcharts-convert.js")
        {
            if (_started)
                return true;

            string arguments = string.Format(phantomjsCommandLineArguments,
                Path.Combine(_scriptsPath, highchartsConvertFileName), _port);

            _log.InfoFormat("Starting PhantomJS server for Highcharts {0} {1}", _phantomJsPath, arguments);

            try
            {
                // With UseShellExecute false the executable is launched directly. Its output is
                // not redirected, so there is no pipe to drain.
                _serverProcess = Process.Start(new ProcessStartInfo
                {
                    CreateNoWindow = false,
                    FileName = _phantomJsPath,
                    Arguments = arguments,
                    RedirectStandardOutput = false,
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Normal
                });
            }
            catch(Exception e)
            {
                _log.Error(e);
                return false;
            }

            // Reached only after a successful launch. If Process.Start threw, _started stays false
            // and the next Generate tries Start again.
            _started = true;
            _log.Info("Started.");
            return true;
        }

        public void Dispose()
        {
            // Dispose discards Stop's result, so a failed kill is only logged.
            Stop();
        }

        /// <summary>
        /// Stops server if started
        /// </summary>
        public bool Stop()
        {
            _log.Info("Stopping server...");
            // Stopping an instance that never started counts as success and leaves the flag false.
            if (_serverProcess == null || !_started)
            {
                _log.Warn("Server wasn't started, skipping.");
                _started = false;
                return true;
            }
            try
            {
                // If Kill throws, _started stays true and false is returned. After a successful
                // kill, a later Start launches a new process.
                _serverProcess.Kill();
                _started = false;
            }
            catch (Exception e)
            {
                _log.Error("Failed to close web server process", e);
                return false;
            }

            _log.Info("Server stopped.");
            return true;
        }
    }
}
