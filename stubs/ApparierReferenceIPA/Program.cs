// Stands in for the reference service of the pairing, the outside server that the site's
// IllustrationController.RechercherReference calls (Web.config BASEURL_ApparierReferenceIPA followed
// by the reference number). A plain HTTP server on 127.0.0.1 at the port of ApparierReferenceIPA.json:
// - GET <Chemin><noReference>, with the bearer token of the token exchange (stubs/IdentityProvider,
//   POST /jeton) as the Authorization header: the reference of References.json (sample values) as
//   the site reads it (014's ApparierReference: NoReference, ClientRefere, TransitRemunere,
//   TransitReference, CodeOrigineCapsil, NoMessage);
// - an unknown reference answers 404 with the message IPA0283 (one of the codes the pairing dialog
//   shows as an error), a token refused 401, as {"Code": ..., "Message": ...} (014's
//   RetourErreurHttpResponse).
// The token is a JWT signed RS256 by the identity provider, whose certificate is read at each request
// from its federation metadata (MetadonneesFournisseur: its key is made at each of its starts), and not
// expired.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

static class Program
{
    static string _chemin;
    static string _metadonnees;
    static List<Reference> _references;

    static void Main(string[] args)
    {
        var settingsPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "ApparierReferenceIPA.json"));
        var settings = JsonDocument.Parse(File.ReadAllText(settingsPath)).RootElement;
        int port = settings.GetProperty("Port").GetInt32();
        _chemin = settings.GetProperty("Chemin").GetString();
        _metadonnees = settings.GetProperty("MetadonneesFournisseur").GetString();
        _references = JsonSerializer.Deserialize<Fichier>(File.ReadAllText(Path.Combine(Path.GetDirectoryName(settingsPath), "References.json"))).References;

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"Reference service stand-in on http://127.0.0.1:{port}{_chemin}");
        while (true)
        {
            var context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
        }
    }

    static void Answer(HttpListenerContext context)
    {
        var response = context.Response;
        try
        {
            var path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod != "GET" || !path.StartsWith(_chemin))
            {
                Write(response, 404, new { Code = 404, Message = "Not found." });
            }
            else if (!JetonValide(context.Request.Headers["Authorization"]))
            {
                Write(response, 401, new { Code = 401, Message = "Jeton refusé." });
            }
            else
            {
                var noReference = Uri.UnescapeDataString(path.Substring(_chemin.Length));
                var reference = _references.FirstOrDefault(r => r.NoReference == noReference);
                if (reference == null)
                    Write(response, 404, new { Code = 404, Message = "IPA0283" });
                else
                    Write(response, 200, reference);
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            Write(response, 500, new { Code = 500, Message = e.Message });
        }
    }

    static void Write(HttpListenerResponse response, int status, object body)
    {
        var bytes = JsonSerializer.SerializeToUtf8Bytes(body);
        response.StatusCode = status;
        response.ContentType = "application/json; charset=utf-8";
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes);
        response.Close();
    }

    /// <summary>
    /// The token (the header's value, "Bearer " before it or not) is a JWT signed RS256 with the key
    /// of the identity provider's signing certificate, issued by it, and not expired.
    /// </summary>
    static bool JetonValide(string autorisation)
    {
        var jeton = autorisation?.StartsWith("Bearer ") == true ? autorisation.Substring(7) : autorisation;
        var parties = jeton?.Split('.');
        if (parties == null || parties.Length != 3) return false;

        XNamespace md = "urn:oasis:names:tc:SAML:2.0:metadata", ds = "http://www.w3.org/2000/09/xmldsig#";
        var metadonnees = XDocument.Load(_metadonnees);
        var certificats = metadonnees.Root.Descendants(md + "KeyDescriptor").Where(k => (string)k.Attribute("use") != "encryption")
            .Descendants(ds + "X509Certificate").Select(c => X509CertificateLoader.LoadCertificate(Convert.FromBase64String(c.Value.Trim())));
        var signe = Encoding.ASCII.GetBytes(parties[0] + "." + parties[1]);
        if (!certificats.Any(c => c.GetRSAPublicKey().VerifyData(signe, Base64Url(parties[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)))
            return false;

        var entete = JsonDocument.Parse(Base64Url(parties[0])).RootElement;
        var contenu = JsonDocument.Parse(Base64Url(parties[1])).RootElement;
        return entete.GetProperty("alg").GetString() == "RS256"
            && contenu.GetProperty("iss").GetString() == (string)metadonnees.Root.Attribute("entityID")
            && DateTimeOffset.FromUnixTimeSeconds(contenu.GetProperty("exp").GetInt64()) > DateTimeOffset.UtcNow;
    }

    static byte[] Base64Url(string s)
    {
        s = s.Replace('-', '+').Replace('_', '/');
        return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
    }
}

class Fichier
{
    public List<Reference> References { get; set; }
}

/// <summary>A reference, as the site reads it (014's ApparierReference).</summary>
class Reference
{
    public string NoReference { get; set; }
    public string ClientRefere { get; set; }
    public string TransitRemunere { get; set; }
    public string TransitReference { get; set; }
    public string CodeOrigineCapsil { get; set; }
    public List<string> NoMessage { get; set; }
}
