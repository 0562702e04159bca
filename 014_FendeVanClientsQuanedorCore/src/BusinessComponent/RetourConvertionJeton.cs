namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    /// <summary>
    /// Objet utilisé pour identifié / re-authentifié un utilsateur vers le login.aspx afin d'obtenir un token
    /// qui sera utilisé par la suite pour pouvoir utlilisé les WScenarios tout en étant en session.
    /// </summary>
    public class RetourConvertionJeton
    {
        /// <summary>
        /// The lowercase name matches the access_token field of the token reply, so the JSON
        /// deserializes into it without any name mapping.
        /// </summary>
        public string access_token { get; set; }
    }
}
