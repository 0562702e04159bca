// Stand-in for the Ecrion XF rendering server, which cannot be had here. It answers, over plain
// HTTP on --address:--port (127.0.0.1:8090 by default), the SOAP 1.1 Render call of the two
// clients that the code holds: 051's xfwsSoap ("http://www.ecrion.com/xfws/2.0": the XSL-FO as
// text in inputDataSource/Content, the PDF permissions in renderingParameters/PDFOutputSettings)
// and 063's UltrascaleSoap ("http://www.ecrion.com/uws/": the XSL-FO as UTF-8 bytes in input). The
// XSL-FO is handed on to Apache FOP (Debian's fop), whose PDF is answered in
// RenderResponse/RenderResult. A GET answers 200 (the environment status page asks it).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace EcrionXF
{
    /// <summary>
    /// Main reads --address and --port (returning 1 on any other option), then serves without end,
    /// handing each request to a thread-pool worker that runs Answer. Answer picks the dialect by
    /// the namespace of the first element in the SOAP Body and checks the formats asked for. It
    /// then passes the XSL-FO, with any encryption options, to Fop.Render; only the xfws call
    /// carries PDF permissions, and the uws call gets none. The reply builds RenderResponse in the
    /// caller's own namespace, and any exception in that path, from unreadable XML to a FOP error,
    /// becomes a SOAP Fault with status 500. Fop.Render works in a fresh temporary folder for each
    /// call, so parallel renders share no files, and deletes the folder even when FOP fails.
    /// </summary>
    public static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xfws = "http://www.ecrion.com/xfws/2.0";
        private static readonly XNamespace Uws = "http://www.ecrion.com/uws/";

        public static int Main(string[] args)
        {
            string address = "127.0.0.1";
            int port = 8090;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--address": address = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    default:
                        Console.Error.WriteLine("EcrionXF: unknown option " + args[i] + " (known: --address, --port)");
                        return 1;
                }
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, port));
            listener.Start();
            Console.WriteLine("Render server stand-in on http://{0}:{1}/ (XSL-FO to PDF by Apache FOP)", address, port);
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                if (context.Request.HttpMethod != "POST")
                {
                    Write(response, 200, "text/plain", "Render server stand-in: POST a SOAP Render request.");
                    return;
                }

                XElement operation;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    operation = XDocument.Load(reader).Root.Element(Soap + "Body").Elements().First();
                }

                byte[] pdf;
                if (operation.Name == Xfws + "Render")
                {
                    var source = operation.Element(Xfws + "inputDataSource");
                    var parameters = operation.Element(Xfws + "renderingParameters");
                    Check((string)source.Element(Xfws + "Format"), (string)parameters.Element(Xfws + "OutputFormat"));
                    pdf = Fop.Render((string)source.Element(Xfws + "Content"), Fop.Permissions(parameters.Element(Xfws + "PDFOutputSettings"), Xfws));
                }
                else if (operation.Name == Uws + "Render")
                {
                    var parameters = operation.Element(Uws + "parameters");
                    Check((string)parameters.Element(Uws + "InputFormat"), (string)parameters.Element(Uws + "OutputFormat"));
                    pdf = Fop.Render(Encoding.UTF8.GetString(Convert.FromBase64String((string)operation.Element(Uws + "input"))), string.Empty);
                }
                else
                {
                    throw new InvalidOperationException("Unknown operation " + operation.Name);
                }

                var ns = operation.Name.Namespace;
                var answer = new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                    new XElement(ns + "RenderResponse", new XElement(ns + "RenderResult", Convert.ToBase64String(pdf))))));
                Write(response, 200, "text/xml; charset=utf-8", answer.ToString(SaveOptions.DisableFormatting));
                Console.WriteLine("{0:HH:mm:ss} Render ({1}): {2} bytes of PDF", DateTime.Now, ns, pdf.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0:HH:mm:ss} Render failed: {1}", DateTime.Now, e.Message);
                var fault = new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                    new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message)))));
                fault.Root.SetAttributeValue(XNamespace.Xmlns + "soap", Soap.NamespaceName);
                Write(response, 500, "text/xml; charset=utf-8", fault.ToString(SaveOptions.DisableFormatting));
            }
        }

        /// <summary>The callers send XSL-FO and ask for a PDF: the only rendering FOP is given here.</summary>
        private static void Check(string inputFormat, string outputFormat)
        {
            if (inputFormat != "XSLFO" || outputFormat != "PDF")
            {
                throw new NotSupportedException(string.Format("Only XSLFO to PDF is rendered (asked: {0} to {1})", inputFormat, outputFormat));
            }
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }

    /// <summary>Runs Apache FOP on the XSL-FO, in a folder of its own under the temporary folder.</summary>
    public static class Fop
    {
        public static byte[] Render(string xslFo, string options)
        {
            var folder = Path.Combine(Path.GetTempPath(), "ecrionxf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var input = Path.Combine(folder, "input.fo");
                var output = Path.Combine(folder, "output.pdf");
                File.WriteAllText(input, xslFo, new UTF8Encoding(false));
                var start = new ProcessStartInfo("fop", string.Format("-fo \"{0}\" {1} -pdf \"{2}\"", input, options, output))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(start))
                {
                    var errors = process.StandardError.ReadToEndAsync();
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0 || !File.Exists(output))
                    {
                        // FOP's own error lines tell the fault (around them: the launcher's warnings, Java's stack).
                        var erreurs = errors.Result.Split('\n').Where(l => l.StartsWith("[ERROR]")).ToArray();
                        throw new InvalidOperationException("FOP failed: " + (erreurs.Any() ? string.Join("\n", erreurs) : errors.Result.Trim()));
                    }
                }
                return File.ReadAllBytes(output);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// FOP's encryption options from the PDF settings: the owner password, and each permission
        /// not allowed (printing: AllowPrinting is full printing, AllowDegradedPrinting low quality
        /// only). No settings: no encryption.
        /// </summary>
        public static string Permissions(XElement settings, XNamespace ns)
        {
            if (settings == null)
            {
                return string.Empty;
            }
            Func<string, bool> allowed = name => (string)settings.Element(ns + name) == "true";
            var options = new StringBuilder();
            var password = (string)settings.Element(ns + "OwnerPassword");
            if (!string.IsNullOrEmpty(password))
            {
                options.AppendFormat(" -o \"{0}\"", password);
            }
            if (!allowed("AllowPrinting"))
            {
                options.Append(allowed("AllowDegradedPrinting") ? " -noprinthq" : " -noprint");
            }
            if (!allowed("AllowCopy")) options.Append(" -nocopy");
            if (!allowed("AllowModifyContents")) options.Append(" -noedit");
            if (!allowed("AllowModifyAnnotations")) options.Append(" -noannotations");
            if (!allowed("AllowAssembly")) options.Append(" -noassembledoc");
            return options.ToString();
        }
    }
}
