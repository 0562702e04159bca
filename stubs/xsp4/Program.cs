// Stand-in for Mono's XSP web server (xsp4.exe of Debian's mono-xsp4), which does not load on this
// machine's Mono: it serves one ASP.NET application, from the folder --root names, over plain
// HTTP on --address:--port, each request handed to Mono's System.Web (HttpRuntime) in the
// application's own domain. One request per connection; no TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Mono.WebServer.XSP
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = ".", address = "0.0.0.0";
            int port = 8080;
            bool nonstop = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--root": root = args[++i]; break;
                    case "--address": address = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--nonstop": nonstop = true; break;
                    // The value of --applications is skipped and the application is always mounted
                    // at "/" from --root, whereas XSP mounts each virtual path the option lists at
                    // its own folder.
                    case "--applications": i++; break;
                    case "--verbose": break;
                    default:
                        // Options XSP does accept, such as --https, are rejected here with exit
                        // code 1 instead of being applied.
                        Console.Error.WriteLine("xsp4: unknown option " + args[i] + " (known: --root, --address, --port, --nonstop)");
                        return 1;
                }
            }

            root = Path.GetFullPath(root);

            // The application's domain looks for its assemblies in the application's bin folder
            // only, so the server's own assembly, whose Host runs there, goes into it.
            var self = typeof(Program).Assembly.Location;
            var copy = Path.Combine(root, "bin", Path.GetFileName(self));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) != File.GetLastWriteTimeUtc(self))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(self, copy, true);
                File.SetLastWriteTimeUtc(copy, File.GetLastWriteTimeUtc(self));
            }

            var host = Start(root, address, port);
            Console.WriteLine("Listening on address: {0}\nRoot directory: {1}\nListening on port: {2} (non-secure)", address, root, port);

            // ASP.NET unloads the application's domain when its bin or Web.config changes (or on
            // its own recycling): the application is then started again in a new one.
            var watcher = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    try
                    {
                        host.IsAlive();
                    }
                    catch (AppDomainUnloadedException)
                    {
                        host = Start(root, address, port);
                    }
                }
            }) { IsBackground = true };
            watcher.Start();

            if (nonstop)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            else
            {
                Console.WriteLine("Hit Return to stop the server.");
                Console.ReadLine();
            }
            return 0;
        }

        private static Host Start(string root, string address, int port)
        {
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            host.Start(address, port);
            return host;
        }
    }

    /// <summary>The listener, living in the application's domain.</summary>
    public class Host : MarshalByRefObject
    {
        private TcpListener _listener;

        public void Start(string address, int port)
        {
            HttpApplication.RegisterModule(typeof(ContextFlowModule));
            _listener = new TcpListener(IPAddress.Parse(address), port);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => _listener.Stop();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void IsAlive()
        {
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stopped: the domain is unloading.
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private static void Serve(TcpClient client)
        {
            try
            {
                var request = Request.Read(client);
                if (request == null)
                {
                    client.Close();
                    return;
                }
                HttpRuntime.ProcessRequest(request);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                client.Close();
            }
        }
    }

    /// <summary>
    /// IIS keeps a request's HttpContext.Current across the awaits of an async action (ASP.NET's
    /// synchronization context); Mono's System.Web keeps it (call context slot "c") only on the
    /// thread that began the request. Put in the logical call context too, it flows with each await.
    /// </summary>
    public class ContextFlowModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => CallContext.LogicalSetData("c", HttpContext.Current);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>One HTTP request read from a connection, and its response written back to it.</summary>
    public class Request : HttpWorkerRequest
    {
        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly string _verb, _rawUrl, _path, _query, _version;
        private readonly List<KeyValuePair<string, string>> _headers;
        private readonly byte[] _body;
        private int _bodyRead;
        private int _status = 200;
        private string _statusText = "OK";
        private readonly List<string> _responseHeaders = new List<string>();
        private bool _headersSent;

        private Request(TcpClient client, Stream stream, string verb, string rawUrl, string version, List<KeyValuePair<string, string>> headers, byte[] body)
        {
            _client = client;
            _stream = stream;
            _verb = verb;
            _rawUrl = rawUrl;
            _version = version;
            _headers = headers;
            _body = body;
            var mark = rawUrl.IndexOf('?');
            _path = HttpUtility.UrlDecode(mark < 0 ? rawUrl : rawUrl.Substring(0, mark));
            _query = mark < 0 ? string.Empty : rawUrl.Substring(mark + 1);
        }

        /// <summary>Reads the request line, the headers and a body of Content-Length bytes or of chunks; null on an empty connection.</summary>
        public static Request Read(TcpClient client)
        {
            var stream = client.GetStream();
            var line = ReadLine(stream);
            if (string.IsNullOrEmpty(line)) return null;
            var parts = line.Split(' ');
            var headers = new List<KeyValuePair<string, string>>();
            string header;
            while (!string.IsNullOrEmpty(header = ReadLine(stream)))
            {
                var colon = header.IndexOf(':');
                if (colon > 0) headers.Add(new KeyValuePair<string, string>(header.Substring(0, colon).Trim(), header.Substring(colon + 1).Trim()));
            }
            var length = headers.Where(h => h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)).Select(h => int.Parse(h.Value)).FirstOrDefault();
            var body = ReadBytes(stream, length);
            // A chunked body (HttpClient's JSON posts): each chunk's hexadecimal size, its bytes, until
            // size 0; the request then carries its length as a Content-Length body would.
            if (headers.Any(h => h.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase) && h.Value.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0))
            {
                var chunks = new MemoryStream();
                for (int size; (size = Convert.ToInt32(ReadLine(stream).Split(';')[0].Trim(), 16)) > 0; ReadLine(stream))
                {
                    chunks.Write(ReadBytes(stream, size), 0, size);
                }
                while (!string.IsNullOrEmpty(ReadLine(stream))) { }
                body = chunks.ToArray();
                headers.RemoveAll(h => h.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase) || h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase));
                headers.Add(new KeyValuePair<string, string>("Content-Length", body.Length.ToString()));
            }
            return new Request(client, stream, parts[0], parts.Length > 1 ? parts[1] : "/", parts.Length > 2 ? parts[2] : "HTTP/1.0", headers, body);
        }

        private static byte[] ReadBytes(Stream stream, int length)
        {
            var bytes = new byte[length];
            for (int read = 0, n; read < length && (n = stream.Read(bytes, read, length - read)) > 0; read += n) { }
            return bytes;
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') bytes.Add((byte)b);
            }
            return b < 0 && bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray());
        }

        private string Header(string name)
        {
            return _headers.Where(h => h.Key.Equals(name, StringComparison.OrdinalIgnoreCase)).Select(h => h.Value).FirstOrDefault();
        }

        public override string GetUriPath() { return _path; }
        public override string GetQueryString() { return _query; }
        public override string GetRawUrl() { return _rawUrl; }
        public override string GetHttpVerbName() { return _verb; }
        public override string GetHttpVersion() { return _version; }
        public override string GetRemoteAddress() { return ((IPEndPoint)_client.Client.RemoteEndPoint).Address.ToString(); }
        public override int GetRemotePort() { return ((IPEndPoint)_client.Client.RemoteEndPoint).Port; }
        public override string GetLocalAddress() { return ((IPEndPoint)_client.Client.LocalEndPoint).Address.ToString(); }
        public override int GetLocalPort() { return ((IPEndPoint)_client.Client.LocalEndPoint).Port; }
        public override string GetServerName() { return (Header("Host") ?? GetLocalAddress()).Split(':')[0]; }
        public override string GetFilePath() { return _path; }
        /// <summary>
        /// Path info is always empty here and the whole decoded path is taken as the file path,
        /// whereas XSP splits trailing path info (as in /page.aspx/extra) off the file path.
        /// </summary>
        public override string GetPathInfo() { return string.Empty; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePathTranslated() { return MapPath(_path); }

        public override string MapPath(string virtualPath)
        {
            var relative = (virtualPath ?? string.Empty).TrimStart('~').TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(HttpRuntime.AppDomainAppPath, relative);
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            return _headers.Where(h => GetKnownRequestHeaderIndex(h.Key) < 0).Select(h => new[] { h.Key, h.Value }).ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _body.Length == 0 ? null : _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return _body.Length; }
        public override int GetPreloadedEntityBodyLength() { return _body.Length; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            var n = Math.Min(size, _body.Length - _bodyRead);
            Array.Copy(_body, _bodyRead, buffer, 0, n);
            _bodyRead += n;
            return n;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _status = statusCode;
            _statusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (!_headersSent && !name.Equals("Connection", StringComparison.OrdinalIgnoreCase)) _responseHeaders.Add(name + ": " + value);
        }

        public override bool HeadersSent() { return _headersSent; }

        private void SendHeaders()
        {
            if (_headersSent) return;
            _headersSent = true;
            var text = new StringBuilder();
            text.Append("HTTP/1.1 ").Append(_status).Append(' ').Append(_statusText).Append("\r\n");
            foreach (var header in _responseHeaders) text.Append(header).Append("\r\n");
            text.Append("Connection: close\r\n\r\n");
            var bytes = Encoding.UTF8.GetBytes(text.ToString());
            _stream.Write(bytes, 0, bytes.Length);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            SendHeaders();
            if (length > 0) _stream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                if (length < 0) length = file.Length - offset;
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length];
                var n = file.Read(buffer, 0, (int)length);
                SendResponseFromMemory(buffer, n);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            // XSP writes out a file given by handle; this overload throws NotSupportedException
            // instead, so only the file-name overload can send files.
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush)
        {
            SendHeaders();
            _stream.Flush();
        }

        public override void EndOfRequest()
        {
            try
            {
                SendHeaders();
                _stream.Flush();
            }
            finally
            {
                _client.Close();
            }
        }

        public override void CloseConnection() { _client.Close(); }
        public override bool IsClientConnected() { return _client.Connected; }
    }
}
